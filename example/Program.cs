using System;
using System.Collections.Generic;
using System.IO;
using AutoMate.ActionPlugin;
using AutoMate.Constructs.v11.Json;

namespace Example
{
    /// <summary>
    /// Reads a value from a JSON file, sets values in it and prints the changed document.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Usage: FILE PATH [SETPATH VALUE]...
        /// </summary>
        /// <param name="args">The file, the path to print, then path and value pairs to set.</param>
        /// <returns>0 on success, 1 on an error.</returns>
        public static int Main(string[] args)
        {
            if (args.Length < 2 || args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: FILE PATH [SETPATH VALUE]...");
                return 1;
            }

            try
            {
                using (var client = new JsonClient(File.ReadAllText(args[0])))
                {
                    client.ObjectName = Path.GetFileName(args[0]);
                    Console.WriteLine(client.GetValues(args[1], null));

                    var pairs = new List<KeyValuePair<string, string>>();
                    for (int i = 2; i < args.Length; i += 2)
                    {
                        pairs.Add(new KeyValuePair<string, string>(args[i], args[i + 1]));
                    }

                    client.SetValues(pairs, 3);
                    Console.WriteLine(client.ToText(string.Empty, new JsonSerializerSettingsConstruct()));
                }

                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
