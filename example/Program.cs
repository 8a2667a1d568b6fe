/*
 * Prints a command-line key's message text, in the given or current culture, then its numeric id,
 * returning 0 on success, 1 when either lookup throws and 2 without arguments.
 */
using System;
using System.Globalization;
using Agilent.B1500.Nls.Messages;

namespace Example {

    /// <summary>
    /// Prints the message text and the message id of a key: dotnet run --project example -- KEY [CULTURE]
    /// </summary>
    public static class Program {

        public static int Main(string[] args) {
            if (args.Length < 1) {
                Console.Error.WriteLine("usage: dotnet run --project example -- KEY [CULTURE]");
                return 2;
            }
            string key = args[0];
            try {
                string text = args.Length > 1
                    ? MessageCatalog.GetItem(key, new CultureInfo(args[1]))
                    : MessageCatalog.GetItem(key);
                Console.WriteLine(text);
                // Text is already printed here, so a key missing only from the id catalog still
                // shows its text before exiting with 1.
                Console.WriteLine(MessageIdCatalog.GetItem(key));
                return 0;
            } catch (MessageCatalogException x) {
                Console.Error.WriteLine(x.Message);
            } catch (MessageIdCatalogException x) {
                Console.Error.WriteLine(x.Message);
            }
            return 1;
        }
    }

}
