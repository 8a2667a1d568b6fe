/*
 * Maps string keys to integer message IDs kept in resources tied to MessageIdCatalog, and reports
 * every failed lookup as MessageIdCatalogException. GetItem hands the key to GetInt, which asks
 * one shared ResourceManager for the object under that key in the current UI culture. GetInt turns
 * a missing value, a non-int value or a resource-manager error into the catalog exception,
 * carrying the key. The exception keeps the key through serialization under a type-qualified name.
 */
using System;
using System.Resources;
using System.Runtime.Serialization;

namespace Agilent.B1500.Nls.Messages {
    /// <summary>
    /// Provides access to message id using specified key.
    /// </summary>
    public class MessageIdCatalog {

        /// <summary>
        /// Created once by the static constructor and shared by every lookup; it looks for
        /// resources named after MessageIdCatalog's full type name.
        /// </summary>
        private static ResourceManager resourceManager;

        static MessageIdCatalog() {
            resourceManager = new ResourceManager(typeof(MessageIdCatalog));
        }



        public static int GetItem(string key) {
            return GetInt(key);
        }

        private static int GetInt(string key) {
            try {
                object result = resourceManager.GetObject(key);

                // A missing key gives null, which also fails this test, so an absent entry and an
                // entry stored as another type (such as the string "42") both throw without an
                // inner exception.
                if (!(result is int)) {
                    throw new MessageIdCatalogException(key);
                }

                return (int)result;
            } catch (ArgumentNullException x) {
                throw new MessageIdCatalogException(key, x);
            } catch (InvalidOperationException x) {
                throw new MessageIdCatalogException(key, x);
            } catch (MissingManifestResourceException x) {
                throw new MessageIdCatalogException(key, x);
            }

        }
    }

    /// <summary>
    /// Represents an error where the specified key was not found in any resource tables associated with MessageIdCatalog.
    /// </summary>
    [Serializable]
    public class MessageIdCatalogException : ApplicationException {

        private string key;

        internal MessageIdCatalogException(string key)
            : this(key, null) {
        }

        internal MessageIdCatalogException(string key, Exception e)
            : base(CreateMessage(key), e) {
            this.key = key;
        }

        public MessageIdCatalogException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
            // Reads the entry GetObjectData writes, under the same qualified name.
            key = info.GetString(Qualify("key"));
        }

        /// <summary>
        /// Gets the key which was used for lookup.
        /// </summary>
        public string Key {
            get {
                return key;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            info.AddValue(Qualify("key"), key);
        }

        private static string CreateMessage(string key) {
            // A null key is shown as "(null)".
            return "No message ID was found in the Message ID Catalog for key '" + (key == null ? "(null)" : key) + "'";
        }


        private string Qualify(string memberName) {
            // For example, the key entry becomes
            // "Agilent.B1500.Nls.Messages.MessageIdCatalogException.key", as Type.Delimiter is '.'.
            return GetType().FullName + Type.Delimiter + memberName;
        }
    }

}
