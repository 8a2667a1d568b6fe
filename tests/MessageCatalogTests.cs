/*
 * xUnit tests of the two catalogs: message text lookup by current or given culture with fallback
 * to neutral text, numeric id lookup, and the exceptions both throw for unknown or null keys. Each
 * exception test checks that the failing key is carried on the exception, shown as '(null)' in the
 * message for a null key, and kept across a serialization round trip.
 */
using System.Globalization;
using System.Runtime.Serialization;
using Xunit;

namespace Agilent.B1500.Nls.Messages.Tests {

    public class MessageCatalogTests {

        private const string English = "The measurement has completed.";
        private const string Japanese = "測定が完了しました。";

        /// <summary>
        /// ja-JP expects the Japanese text; fr-FR expects the neutral English one, showing that a
        /// culture without its own text falls back.
        /// </summary>
        [Theory]
        [InlineData("ja-JP", Japanese)]
        [InlineData("fr-FR", English)]
        public void CurrentCultureSelectsTableOrFallsBackToNeutral(string culture, string expected) {
            // CurrentCulture is per-thread state, so it is saved and restored in finally to leave
            // other tests on this thread unaffected even when an assertion fails.
            CultureInfo saved = CultureInfo.CurrentCulture;
            try {
                CultureInfo.CurrentCulture = new CultureInfo(culture);
                Assert.Equal(expected, MessageCatalog.GetItem("MeasurementCompleted"));
                Assert.Equal(expected, MessageCatalog.GetString("MeasurementCompleted"));
            } finally {
                CultureInfo.CurrentCulture = saved;
            }
        }

        [Fact]
        public void GivenCultureSelectsItsTable() {
            // The neutral culture ja, not only ja-JP, is expected to reach the Japanese text, and
            // the invariant culture the English one.
            Assert.Equal(Japanese, MessageCatalog.GetItem("MeasurementCompleted", new CultureInfo("ja")));
            Assert.Equal(English, MessageCatalog.GetString("MeasurementCompleted", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void MissingKeyThrowsWithKey() {
            MessageCatalogException x = Assert.Throws<MessageCatalogException>(() => MessageCatalog.GetItem("NoSuchKey"));
            Assert.Equal("NoSuchKey", x.Key);
        }

        [Fact]
        public void NullKeyMessageShowsNull() {
            MessageCatalogException x = Assert.Throws<MessageCatalogException>(() => MessageCatalog.GetString(null));
            Assert.Contains("'(null)'", x.Message);
        }

        [Fact]
        public void KeySurvivesSerialization() {
            MessageCatalogException x = Assert.Throws<MessageCatalogException>(() => MessageCatalog.GetItem("NoSuchKey"));
            // GetObjectData fills the info, then the serialization constructor rebuilds the
            // exception from it, and the key must survive that trip.
            SerializationInfo info = new SerializationInfo(typeof(MessageCatalogException), new FormatterConverter());
            x.GetObjectData(info, new StreamingContext());
            Assert.Equal("NoSuchKey", new MessageCatalogException(info, new StreamingContext()).Key);
        }
    }

    public class MessageIdCatalogTests {

        [Fact]
        public void GetItemGivesEachKeysId() {
            // Ids are plain integers per key, distinct for the two keys used here.
            Assert.Equal(1001, MessageIdCatalog.GetItem("MeasurementCompleted"));
            Assert.Equal(1002, MessageIdCatalog.GetItem("ConnectionFailed"));
        }

        [Fact]
        public void MissingKeyThrowsWithKey() {
            MessageIdCatalogException x = Assert.Throws<MessageIdCatalogException>(() => MessageIdCatalog.GetItem("NoSuchKey"));
            Assert.Equal("NoSuchKey", x.Key);
        }

        [Fact]
        public void NullKeyMessageShowsNull() {
            MessageIdCatalogException x = Assert.Throws<MessageIdCatalogException>(() => MessageIdCatalog.GetItem(null));
            Assert.Contains("'(null)'", x.Message);
        }

        [Fact]
        public void KeySurvivesSerialization() {
            MessageIdCatalogException x = Assert.Throws<MessageIdCatalogException>(() => MessageIdCatalog.GetItem("NoSuchKey"));
            SerializationInfo info = new SerializationInfo(typeof(MessageIdCatalogException), new FormatterConverter());
            x.GetObjectData(info, new StreamingContext());
            Assert.Equal("NoSuchKey", new MessageIdCatalogException(info, new StreamingContext()).Key);
        }
    }

}
