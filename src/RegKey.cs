/*
 * Reads and writes per-machine and per-user registry data: an install path value, the .arb file
 * association keys, and a ten-slot recent-files list. The helpers are static, and each one opens,
 * uses and closes its own key, so no state is shared between calls. Failures of the listed
 * exception kinds become a plain result (false or null) instead of being thrown. The recent-file
 * writer and reader use the same File1 to File10 value names, so a list written by one reads back
 * in the same slot order through the other.
 */
using System;
using Microsoft.Win32;

namespace AuReco
{
    class RegKey
    {
        public RegKey()
        {
        }

        /// <summary>
        /// Returns the DLLPath value from the install key under LOCAL_MACHINE. It returns an empty
        /// string when either the key or the value is absent, so callers test for an empty result
        /// rather than null.
        /// </summary>
        public static String getAppPath()
        {
            RegistryKey installKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Pelvitia\\OPRLTRAILCL\\1.0");
            if (installKey == null)
            {
                return "";
            }

            String appPath = (String)installKey.GetValue("DLLPath");
            installKey.Close();

            if (appPath == null)
            {
                appPath = "";
            }

            return appPath;
        }

        /// <summary>
        /// Removes both the .arb extension key and its arbfile type key, including all their
        /// subkeys. It returns false on any caught exception. DeleteSubKeyTree raises
        /// ArgumentException when a key does not exist, so if .arb exists but arbfile is missing,
        /// the result is false even though the first delete already happened.
        /// </summary>
        public static Boolean deleteRegKeyArb(int channelType)
        {
            try
            {
                // For this channel type the association lives under CURRENT_USER
                if (channelType == 7)
                {
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\Classes\\.arb");
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\Classes\\arbfile");
                }
                else
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(".arb");
                    Registry.ClassesRoot.DeleteSubKeyTree("arbfile");
                }
            }
            catch (System.ArgumentNullException)
            {
                return false;
            }
            catch (System.ArgumentException)
            {
                return false;
            }
            catch (System.Security.SecurityException)
            {
                return false;
            }
            catch (System.ObjectDisposedException)
            {
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reports true only when both association keys can be opened. OpenSubKey returns null for
        /// a missing key, so the following Close call throws NullReferenceException, which is
        /// caught and turned into false. Each key is closed right after opening because only its
        /// presence matters.
        /// </summary>
        public static Boolean checkRegKeyArb(int channelType)
        {
            RegistryKey userKey = null;
            RegistryKey rootKey = null;

            try
            {
                // For this channel type the association lives under CURRENT_USER
                if (channelType == 7)
                {
                    userKey = Registry.CurrentUser.OpenSubKey("Software\\Classes\\.arb");
                    userKey.Close();
                    userKey = Registry.CurrentUser.OpenSubKey("Software\\Classes\\arbfile");
                    userKey.Close();
                }
                else
                {
                    rootKey = Registry.ClassesRoot.OpenSubKey(".arb");
                    rootKey.Close();
                    rootKey = Registry.ClassesRoot.OpenSubKey("arbfile");
                    rootKey.Close();
                }
            }
            catch (System.ArgumentNullException)
            {
                return false;
            }
            catch (System.Security.SecurityException)
            {
                return false;
            }
            catch (System.ObjectDisposedException)
            {
                return false;
            }
            catch (System.NullReferenceException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the ten entries of files, in order, as values File1 to File10 under subKey in
        /// CURRENT_USER, creating the key path if needed. It returns false without touching the
        /// registry unless subKey is non-null and files holds exactly 10 elements.
        /// </summary>
        public static Boolean createRegKeyRecentFile(String subKey, String[] files)
        {
            // If the key doesn't exist, it's created, as well as any subkeys that 
            // might also need to be created. CreateSubKey opens the subkey with 
            // Read/Write access.
            RegistryKey recentKey = null;
            String[] RFile = {   
                "File1",
                "File2",
                "File3",
                "File4",
                "File5",
                "File6",
                "File7",
                "File8",
                "File9",
                "File10"
                             };

            if (subKey != null && files != null && files.Length == 10)
            {
                try
                {
                    recentKey = Registry.CurrentUser.CreateSubKey(subKey);

                    for (int i = 0; i < RFile.Length; i++)
                    {
                        // Null or empty entries are stored as empty strings, so every slot exists
                        // and any previous value in that slot is overwritten.
                        if (files[i] != null && files[i].Length > 0)
                        {
                            recentKey.SetValue(RFile[i], files[i]);
                        }
                        else
                        {
                            recentKey.SetValue(RFile[i], "");
                        }

                    }

                    recentKey.Close();
                }
                catch (System.ArgumentNullException)
                {
                    return false;
                }
                catch (System.Security.SecurityException)
                {
                    return false;
                }
                catch (System.ArgumentException)
                {
                    return false;
                }
                catch (System.ObjectDisposedException)
                {
                    return false;
                }
                catch (System.UnauthorizedAccessException)
                {
                    return false;
                }
                catch (System.IO.IOException)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads File1 to File10 from subKey under CURRENT_USER into a ten-element array, in the
        /// slot order used by createRegKeyRecentFile. It returns null for a null subKey, a missing
        /// key or a caught exception. For example, a key holding only File1 and File2 yields an
        /// array whose last eight elements are null.
        /// </summary>
        public static String[] getRegKeyRecentFile(String subKey)
        {
            if (subKey == null)
            {
                return null;
            }

            String[] files = new String[10];
            RegistryKey recentKey = null;
            String[] RFile = {   
                "File1",
                "File2",
                "File3",
                "File4",
                "File5",
                "File6",
                "File7",
                "File8",
                "File9",
                "File10"
                             };

            try
            {
                recentKey = Registry.CurrentUser.OpenSubKey(subKey);
                if (recentKey == null)
                {
                    return null;
                }

                for (int i = 0; i < RFile.Length; i++)
                {
                    // GetValue returns null for a missing value name, so absent slots stay null
                    // rather than becoming empty strings.
                    files[i] = (String)recentKey.GetValue(RFile[i]);
                }
                recentKey.Close();
            }
            catch (System.ArgumentNullException)
            {
                return null;
            }
            catch (System.ArgumentException)
            {
                return null;
            }
            catch (System.ObjectDisposedException)
            {
                return null;
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }

            return files;
        }

    }
}
