/*
 * Encodes and decodes license keys that carry a license type, a control mode, a channel count, a
 * license number and a MAC address. Each key is one 16-byte block encrypted with AES-CBC, using a
 * key and IV derived from the license number, and written as a type letter followed by ten
 * dash-separated groups of four hex digits. The last group XORs the license number with the four
 * 4-byte blocks of ciphertext, so GetLicenseNum can recover the number without decrypting. That
 * number is needed to build the AES key before GetDecryptedKey can run, and it must match bytes 6
 * to 9 of the plaintext for IsValid to pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Virtual_V_Tap_GUI
{
    public class LicenseKey
    {
        /// <summary>
        /// Chooses the leading letter of the key and the fixed three-byte marker at the start of
        /// the plaintext block.
        /// </summary>
        public enum KeyType
        {
            A = 0,
            B = 1,
            C = 2
        }
        // These values are all stored in a byte. They should not go over max value of 255
        public enum LicenseType : byte
        {
            Apresa = 0x01,
            PC = 0x02,
            Both = 0x03,
            SU = 0x04,
            RecorderChannels = 0x05
        }

        public enum ControlType : byte
        {
            Add = 1,
            Subtract = 2,
            Total = 3
        }

        public uint LicenseNum { get; }

        public LicenseType License { get; }
        public ControlType Control { get; }
        public byte Channels { get; }

        /// <summary>
        /// Only property with a setter, so SetMac can re-target a key to another MAC before GetKey
        /// encodes it.
        /// </summary>
        public byte[] MAC { get; private set; }

        /// <summary>
        /// Order matters: the format check comes first, the license number must be known before
        /// decryption, and the fields are read only after the marker and number have checked out.
        /// </summary>
        public LicenseKey(KeyType keyType, string key)
        {
            if (!CheckKeyFormat(keyType, key))
                throw new ArgumentException("Invalid Key");

            // Taken from the visible hex groups, not the ciphertext, because the AES key and IV
            // depend on it.
            LicenseNum = GetLicenseNum(key);
            byte[] plainKey = GetDecryptedKey(key);

            if (!IsValid(plainKey, keyType))
                throw new ArgumentException("Invalid Key");

            Channels = GetChannels(plainKey);
            License = GetLicenseType(plainKey);
            Control = GetControlType(plainKey);
            MAC = GetMac(plainKey);
        }

        public void SetMac(byte[] selMac)
        {
            MAC = selMac;
        }

        /// <summary>
        /// Plaintext layout: bytes 0 to 2 are the type marker, 3 the license type, 4 the control
        /// type, 5 the channel count, 6 to 9 the license number in BitConverter order, and 10 to 15
        /// the MAC.
        /// </summary>
        public string GetKey(KeyType type)
        {
            byte[] KeyInfo = new byte[16];

            char lettToStart = '0';

            switch (type)
            {
                case KeyType.A:
                    KeyInfo[0] = 0xA1;
                    KeyInfo[1] = 0xA2;
                    KeyInfo[2] = 0xA3;
                    lettToStart = 'A';
                    break;
                case KeyType.B:
                    KeyInfo[0] = 0xB1;
                    KeyInfo[1] = 0xB2;
                    KeyInfo[2] = 0xB3;
                    lettToStart = 'B';
                    break;
                case KeyType.C:
                    KeyInfo[0] = 0xC1;
                    KeyInfo[1] = 0xC2;
                    KeyInfo[2] = 0xC3;
                    lettToStart = 'C';
                    break;
            }

            KeyInfo[3] = (byte)License;
            KeyInfo[4] = (byte)Control;
            KeyInfo[5] = (byte)Channels;

            byte[] LKeyBytes = BitConverter.GetBytes(LicenseNum);
            Array.Copy(LKeyBytes, 0, KeyInfo, 6, 4);
            // Copies exactly six bytes, so MAC must have at least six.
            Array.Copy(MAC, 0, KeyInfo, 10, 6);

            byte[] encKey = GetEncryptedKey(KeyInfo);

            string LKeyOut = "";

            // Each pass XORs the next 4-byte ciphertext block into LKeyBytes, which starts as the
            // license number, and writes that block as two four-digit hex groups.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    LKeyBytes[j] = (byte)(LKeyBytes[j] ^ encKey[i * 4 + j]);
                }

                // BitConverter.ToString gives uppercase hex pairs joined by dashes; removing the
                // dashes leaves four digits for two bytes.
                LKeyOut += BitConverter.ToString(encKey, i * 4, 2).Replace("-", "");
                LKeyOut += "-";
                LKeyOut += BitConverter.ToString(encKey, i * 4 + 2, 2).Replace("-", "");
                LKeyOut += "-";
            }

            // After eight ciphertext groups, the ninth and tenth groups hold the license number
            // XORed with all four blocks.
            LKeyOut += BitConverter.ToString(LKeyBytes, 0, 2).Replace("-", "");
            LKeyOut += "-";
            LKeyOut += BitConverter.ToString(LKeyBytes, 2, 2).Replace("-", "");

            return lettToStart + "-" + LKeyOut;
        }

        private KeyType GetKeyType(string key)
        {
            switch (key[0])
            {
                case 'A':
                    return KeyType.A;
                case 'B':
                    return KeyType.B;
                case 'C':
                    return KeyType.C;
                default:
                    throw new ArgumentException("Invalid key");
            }
        }

        /// <summary>
        /// Unknown type bytes throw ArgumentException, which ReadFile treats as an invalid line.
        /// </summary>
        private LicenseType GetLicenseType(byte[] decryptedKey)
        {
            byte type = decryptedKey[3];
            
            switch (type)
            {
                case 0x01:
                    return LicenseType.Apresa;
                case 0x02:
                    return LicenseType.PC;
                case 0x03:
                    return LicenseType.Both;
                case 0x04:
                    return LicenseType.SU;
                case 0x05:
                    return LicenseType.RecorderChannels;
                default:
                    throw new ArgumentException("Invalid key");
            }
        }

        private ControlType GetControlType(byte[] decryptedKey)
        {
            byte type = decryptedKey[4];

            switch (type)
            {
                case 0x01:
                    return ControlType.Add;
                case 0x02:
                    return ControlType.Subtract;
                case 0x03:
                    return ControlType.Total;
                default:
                    throw new ArgumentException("Invalid key");
            }
        }

        private byte[] GetMac(byte[] decryptedKey)
        {
            byte[] mac = new byte[6];
            Array.Copy(decryptedKey, 10, mac, 0, 6);

            return mac;
        }

        private byte GetChannels(byte[] decryptedKey)
        {
            return decryptedKey[5];
        }
        /// <summary>
        /// A wrong AES key or corrupted ciphertext makes random plaintext, which almost never
        /// repeats both the license number and the three-byte marker.
        /// </summary>
        private bool IsValid(byte[] decryptedKey, KeyType type)
        {
            if (BitConverter.ToUInt32(decryptedKey, 6) != LicenseNum)
                return false;

            bool typesMatch = false;

            switch (type)
            {
                case KeyType.A:
                    typesMatch = decryptedKey[0] == 0xA1 && decryptedKey[1] == 0xA2 && decryptedKey[2] == 0xA3;
                    break;
                case KeyType.B:
                    typesMatch = decryptedKey[0] == 0xB1 && decryptedKey[1] == 0xB2 && decryptedKey[2] == 0xB3;
                    break;
                case KeyType.C:
                    typesMatch = decryptedKey[0] == 0xC1 && decryptedKey[1] == 0xC2 && decryptedKey[2] == 0xC3;
                    break;
            }

             return typesMatch;
        }

        /// <summary>
        /// With PaddingMode.None the input must be a whole number of 16-byte blocks; GetKey passes
        /// exactly one block.
        /// </summary>
        private byte[] GetEncryptedKey(byte[] plainKey)
        {
            byte[] key = GetEncryptionKey();
            byte[] iv = GetIV();

            byte[] encryptedKey;

            using (Aes aes = Aes.Create())
            {
                aes.IV = iv;
                aes.Key = key;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.None;

                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                    {
                        cs.Write(plainKey, 0, plainKey.Length);
                        encryptedKey = ms.ToArray();
                    }
                }
            }

            return encryptedKey;
        }
        /// <summary>
        /// Characters 2 to 40 are groups one to eight with their seven dashes (8 × 4 + 7 = 39),
        /// giving 32 hex digits, that is 16 bytes or one AES block; groups nine and ten are not
        /// part of the ciphertext.
        /// </summary>
        private byte[] GetDecryptedKey(string licenseKey)
        {
            string hex = licenseKey.Substring(2, 39).Replace("-", "");
            byte[] cipherBytes = HexToBytes(hex);

            byte[] key = GetEncryptionKey();
            byte[] iv = GetIV();

            byte[] plainKey = new byte[cipherBytes.Length];

            using (Aes aes = Aes.Create())
            {
                aes.IV = iv;
                aes.Key = key;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.None;

                ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                using (MemoryStream ms = new MemoryStream(cipherBytes))
                {
                    using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                    {
                        cs.Read(plainKey, 0, cipherBytes.Length);
                    }
                }
            }

            return plainKey;
        }

        /// <summary>
        /// Pairs groups 1+2, 3+4, 5+6, 7+8 and 9+10 into five 4-byte values and XORs them together.
        /// Since the last pair is the number XORed with the first four, the blocks cancel out and
        /// the license number remains.
        /// </summary>
        private uint GetLicenseNum(string licenseKey)
        {
            string[] keys = licenseKey.Split('-');
            byte[] licNum = new byte[4];

            for (int i = 1; i < 11; i += 2)
            {
                string hex = keys[i] + keys[i + 1];
                byte[] bytes = HexToBytes(hex);
                for (int j = 0; j < 4; j++)
                {
                    licNum[j] = (byte)(licNum[j] ^ bytes[j]);
                }
            }

            // The bytes are in the order GetKey wrote them with BitConverter, so reading them back
            // with BitConverter gives the same number.
            return BitConverter.ToUInt32(licNum, 0);
        }

        /// <summary>
        /// Builds a 32-byte AES-256 key from eight 32-bit values, each the license number XORed
        /// with a fixed mask, so every license number gets its own key.
        /// </summary>
        private byte[] GetEncryptionKey()
        {
            // placeholder mask values
            List<uint> ints = new List<uint> {
                LicenseNum ^ 0x00000000u,
                LicenseNum ^ 0x00000000u,
                LicenseNum ^ 0x00000000u,
                LicenseNum ^ 0x00000000u,
                LicenseNum ^ 0x00000000u,
                LicenseNum ^ 0x00000000u,
                LicenseNum ^ 0x00000000u,
                LicenseNum ^ 0x00000000u
            };

            byte[] key = new byte[32];

            for (int i = 0; i < 8; i++)
            {
                BitConverter.GetBytes(ints[i]).CopyTo(key, i * 4);
            }

            return key;
        }

        /// <summary>
        /// Builds the 16-byte IV in the same way from four masked copies of the license number.
        /// </summary>
        private byte[] GetIV()
        {
            // placeholder mask values
            List<uint> ints = new List<uint> {
                LicenseNum ^ 0x00000000u,
                LicenseNum ^ 0x00000000u,
                LicenseNum ^ 0x00000000u,
                LicenseNum ^ 0x00000000u,
            };

            byte[] key = new byte[16];

            for (int i = 0; i < 4; i++)
            {
                BitConverter.GetBytes(ints[i]).CopyTo(key, i * 4);
            }

            return key;
        }

        private bool CheckKeyFormat(KeyType type, string key)
        {
            string exp = "";
            switch (type)
            {
                case KeyType.A:
                    exp = "A";
                    break;
                case KeyType.B:
                    exp = "B";
                    break;
                case KeyType.C:
                    exp = "C";
                    break;
            }

            // Requires the exact key type letter, then ten groups of four hex digits with a dash
            // between each, and nothing else.
            exp = "^" + exp + "-([a-fA-F0-9]{4}-){9}[a-fA-F0-9]{4}$";

            Match match = Regex.Match(key, exp);

            return match.Success;
        }

        /// <summary>
        /// Pads an odd-length string with a leading zero; every caller passes an even count of
        /// digits already checked by the regex.
        /// </summary>
        private byte[] HexToBytes(string hexString)
        {
            if (hexString.Length % 2 != 0)
            {
                hexString = "0" + hexString;
            }

            byte[] bytes = new byte[hexString.Length / 2];

            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }

            return bytes;
        }
    }
}
