using System;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;

namespace Agilent.B1500.Nls.Messages {

    /// <summary>
    /// Provides access to resource strings using a key.
    /// </summary>
    public sealed class MessageCatalog {
        /// <summary>
        /// Shared by every lookup; created once by the static constructor before first use.
        /// </summary>
        private static ResourceManager resourceManager;

        static MessageCatalog() {
            // The resource base name comes from the type's full name and assembly, so the
            // .resources file must be embedded under that name.
            resourceManager = new ResourceManager(typeof(MessageCatalog));
        }

        /// <summary>
        /// Returns a message text by specified key and the current locale.
        /// </summary>
        /// <param name="key">A key</param>
        /// <returns>A message text</returns>
        /// <exception cref="MessageCatalogException">Thrown when the specified key does not exist for the current locale.</exception>
        public static string GetItem(string key) {
            return GetItem(key, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Returns a message text by specified key and specified culture.
        /// </summary>
        /// <param name="key">A key</param>
        /// <param name="ci">A culture</param>
        /// <returns>A message text</returns>
        /// <exception cref="MessageCatalogException">Thrown when the specified key does not exist for the specified culture.</exception>
        public static string GetItem(string key, CultureInfo ci) {
            // GetItem and GetString share this one code path, so both raise the same error for a
            // missing key.
            return GetString(key, ci);
        }

        /// <summary>
        /// Equivalent to GetItem.
        /// </summary>
        public static string GetString(string key) {
            return GetString(key, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Equivalent to GetItem.
        /// </summary>
        public static string GetString(string key, CultureInfo ci) {
            try {
                string result = resourceManager.GetString(key, ci);
                // ResourceManager returns null for an unknown key instead of throwing; turn that
                // into the dedicated error.
                if (result == null) {
                    throw new MessageCatalogException(key);
                }
                return result;
            } catch (ArgumentNullException x) {
                throw new MessageCatalogException(key, x);
            } catch (InvalidOperationException x) {
                throw new MessageCatalogException(key, x);
            } catch (MissingManifestResourceException x) {
                throw new MessageCatalogException(key, x);
            }
        }

    }


    /// <summary>
    /// Represents an error where the specified key was not found in any resource tables associated with MessageCatalog.
    /// </summary>
    [Serializable]
    public class MessageCatalogException : ApplicationException {

        private string key;


        internal MessageCatalogException(string key)
            : this(key, null) {
        }

        internal MessageCatalogException(string key, Exception e)
            : base(CreateMessage(key), e) {
            this.key = key;
        }

        public MessageCatalogException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
            // Must read the same qualified name that GetObjectData writes, or deserialization
            // fails.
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
            // The name is qualified with the runtime type name to avoid clashing with base or
            // subclass entries; a subclass therefore stores under its own name.
            info.AddValue(Qualify("key"), key);
        }

        private static string CreateMessage(string key) {
            // A null key prints as "(null)" so the message never shows empty quotes for it.
            return "No message was found in the Message Catalog for key '" + (key == null ? "(null)" : key) + "'";
        }


        private string Qualify(string memberName) {
            return GetType().FullName + Type.Delimiter + memberName;
        }
    }

}
