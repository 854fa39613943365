using System;
using System.Runtime.CompilerServices;
using xEngine.Framework;

namespace CommandLineParser
{
    public class CommandLineParse
    {

        /// <summary>
        /// Parses out a Dictionary (key=value) pair.
        /// </summary>
        public static xParamDictionary ParseCmdLine(string[] args, string delimiter_)
        {
            xParamDictionary dictionary = new xParamDictionary();
            foreach (string s in args)
            {
                // Arguments that do not start with the marker add nothing.
                if (s.StartsWith(delimiter_))
                {
                    // Strips the marker from the start of the argument.
                    var line = s.Substring(delimiter_.Length).Trim();
                    if (line.Contains("="))
                    {
                        var split = line.Split('=');

                        // Only the text before any second '=' becomes the value; "a=b=c" stores
                        // "b" under "a".
                        dictionary.Add(split[0].Trim(), split[1].Trim());
                    }
                    else
                        dictionary.Add(line, "true");
                }
            }

            return dictionary;
        }
    }
}
