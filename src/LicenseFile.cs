/*
 * Keeps the running license channel totals for this machine, built from license keys stored one
 * per line in a text file. ReadFile clears all state and replays every parseable line through
 * AddKey, so the order of lines decides the totals; AddNewKey runs the same check and then appends
 * the accepted key to the file. AddKey accepts a key only if its MAC matches one of the network
 * interfaces given to the constructor and its license number has not been seen before. It then
 * hands the key to ApplyLicense together with an add, subtract or replace function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.IO;

namespace Virtual_V_Tap_GUI
{
    public class LicenseFile
    {
        /// <summary>
        /// Path of the key file, used both for reading and for appending.
        /// </summary>
        string Filename;

        /// <summary>
        /// License numbers already accepted, so the same key can count only once per load.
        /// </summary>
        HashSet<uint> licenseNumbers;
        /// <summary>
        /// Physical address bytes of the network interfaces passed to the constructor; a key is
        /// accepted only when its MAC equals one of these.
        /// </summary>
        List<byte[]> MacAddrBytes;
        List<LicenseKey> keys;

        /// <summary>
        /// Channel totals are plain ints and nothing limits them, so a Subtract key can take a
        /// total below zero.
        /// </summary>
        public int ApreseChannels;
        public int PCChannels;
        public int RecorderChannels;

        /// <summary>
        /// The control function receives the current total and the key's channel count and returns
        /// the new total; a Both key runs it once for each of the PC and Apresa totals.
        /// </summary>
        public void ApplyLicense(LicenseKey key, Func<int, int, int> control)
        {
            switch (key.License)
            {
                case LicenseKey.LicenseType.Apresa:
                    ApreseChannels = control(ApreseChannels, key.Channels);
                    break;
                case LicenseKey.LicenseType.PC:
                    PCChannels = control(PCChannels, key.Channels);
                    break;
                case LicenseKey.LicenseType.Both:
                    PCChannels = control(PCChannels, key.Channels);
                    ApreseChannels = control(ApreseChannels, key.Channels);
                    break;
                case LicenseKey.LicenseType.RecorderChannels:
                    RecorderChannels = control(RecorderChannels, key.Channels);
                    break;
                case LicenseKey.LicenseType.SU:
                    throw new NotImplementedException("Deprecated key type");
            }
        }

        /// <summary>
        /// Writes to the file only after AddKey has accepted the key, so rejected or duplicate keys
        /// are never stored.
        /// </summary>
        public bool AddNewKey(LicenseKey key)
        {
            if (!AddKey(key))
                return false;
            
            using (StreamWriter sw = new StreamWriter(Filename, true))
            {
                // Surrounding CRLFs keep the key on its own line even if the file did not end with
                // a newline; ReadFile skips the blank lines this leaves. The key is written in
                // type C form because ReadFile parses every line as type C.
                sw.Write("\r\n" + key.GetKey(LicenseKey.KeyType.C) + "\r\n");
            }

            return true;
        }

        private bool AddKey(LicenseKey key)
        {
            // Thanks to short-circuit evaluation the license number is recorded only when the MAC
            // matches, so a key for another machine does not use up its number; HashSet.Add
            // returns false for a number already present.
            if (!(MacAddrBytes.FindIndex(x => x.SequenceEqual(key.MAC)) != -1 && licenseNumbers.Add(key.LicenseNum)))
                return false;

            keys.Add(key);

            // Total replaces the current value, so order matters: Add 4, then Total 10, then
            // Subtract 2 leaves 8.
            switch (key.Control)
            {
                case LicenseKey.ControlType.Add:
                    ApplyLicense(key, (cur, inkey) => cur + inkey);
                    break;
                case LicenseKey.ControlType.Subtract:
                    ApplyLicense(key, (cur, inkey) => cur - inkey);
                    break;
                case LicenseKey.ControlType.Total:
                    ApplyLicense(key, (cur, inkey) => inkey);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Resets all totals and seen numbers first, so calling it again gives a fresh result
        /// instead of counting keys twice.
        /// </summary>
        public void ReadFile()
        {
            licenseNumbers.Clear();
            keys.Clear();
            ApreseChannels = 0;
            PCChannels = 0;
            RecorderChannels = 0;

            try
            {
                using (StreamReader sr = new StreamReader(Filename))
                {
                    string line;

                    // Read lines from the file until the end of 
                    // the file is reached.
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line == "")
                            continue;
                        try {
                            // The LicenseKey constructor throws ArgumentException for badly formed
                            // or undecodable lines; those lines are skipped and reading carries
                            // on.
                            LicenseKey key = new LicenseKey(LicenseKey.KeyType.C, line);
                            AddKey(key);
                        } catch (ArgumentException)
                        {

                        }
                        
                    } 
                }
            }
            catch (IOException)
            {

            }
        }

        /// <summary>
        /// Only gathers the MAC addresses; no keys are loaded until ReadFile is called.
        /// </summary>
        public LicenseFile (string name, List<NetworkInterface> nics)
        {
            MacAddrBytes = new List<byte[]>();
            licenseNumbers = new HashSet<uint>();
            keys = new List<LicenseKey>();

            foreach (NetworkInterface nic in nics)
            {
                MacAddrBytes.Add(nic.GetPhysicalAddress().GetAddressBytes());
            }
            Filename = name;
        }
    }
}
