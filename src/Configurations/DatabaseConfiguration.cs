/*
 * Finds the default database settings among the config*.xml files in the application's startup
 * folder and keeps the decrypted connection string for ConnectionString to return. LoadConfig must
 * run first, and until it finds a default file ConnectionString returns null.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using TVAMS.Global;

namespace TVAMS.Configurations
{
    class DatabaseConfiguration
    {
        private static string _connectionString = null;
        private static string _server = null;
        private static string _database = null;
        private static string _userID = null;
        private static string _password = null;
        private static string _dbConfigFile = Global.Global.Config;

        public static string ConnectionString
        {
            get{ return _connectionString;}
        }

        public static void LoadConfig()
        {         
            string[] files = Directory.GetFiles(Application.StartupPath, "config*.xml");
            foreach (string path in files)
            {
            
                // Create an instance of the XmlTextReader and call the Read method to read the file.
                XmlTextReader rdr = new XmlTextReader(path);
                rdr.WhitespaceHandling = WhitespaceHandling.None;
                bool flgDefault = false;
                // Only the last database element in a file counts, since each one overwrites both
                // the string and the flag; a missing default attribute reads as false.
                while (rdr.Read())
                {
                    if (rdr.NodeType == XmlNodeType.Element && rdr.Name == "database")
                    {
                        _connectionString = Convert.ToString(rdr.GetAttribute("connectionstring"));
                        flgDefault = Convert.ToBoolean(rdr.GetAttribute("default"));
                    }
                }
                if(flgDefault)
                {
                    _connectionString = Encryption.Crypto.ActionDecrypt(_connectionString); //decrypt the connection string
                    // Fields are taken by position: 0 server, 1 database, 3 user ID, 4 password.
                    // Field 2 is unused, and fewer than five fields makes the index throw.
                    string[] words = _connectionString.Split(';');
                    _server = GetValue(words[0]);
                    _database = GetValue(words[1]);
                    _userID = GetValue(words[3]);
                    _password = GetValue(words[4]);
                    // Stops at the first default file, closing its reader first.
                    rdr.Close();
                    break;
                }
                // Cleared so that a file not marked default leaves no connection string behind.
                _connectionString = null;
                rdr.Close();
            }
                    
        }

        private static string GetValue(string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return "";
            }
            return word.Split('=')[1];
        }

    }
}
