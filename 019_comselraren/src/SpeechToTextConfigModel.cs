/*
 * Holds the connection and request settings for a speech-to-text service and gives the class value
 * equality. Equals compares all eight properties, and GetHashCode mixes the same eight, so two
 * instances with equal settings hash alike. The properties stay settable, so an instance should
 * not change while it is a key in a hashed collection.
 */
namespace com.selraren
{
    public class SpeechToTextConfigModel
    {
        public int Port { get; set; }
        public string Host { get; set; }
        public bool Tls { get; set; }
        public bool StrictCertificateCheck { get; set; }
        public string ApiKey { get; set; }
        public string Language { get; set; }
        public int MaxSeconds { get; set; }
        public bool Summary { get; set; }

        /// <summary>
        /// The as cast yields null for null or another type, which gives false. Strings compare
        /// with ordinal ==, so case matters and two null values match.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool returnValue = false;
            SpeechToTextConfigModel other = (obj as SpeechToTextConfigModel);
            if (other != null)
            {
                returnValue = true;
                returnValue = returnValue && (this.Port == other.Port);
                returnValue = returnValue && (this.Host == other.Host);
                returnValue = returnValue && (this.Tls == other.Tls);
                returnValue = returnValue && (this.StrictCertificateCheck == other.StrictCertificateCheck);
                returnValue = returnValue && (this.ApiKey == other.ApiKey);
                returnValue = returnValue && (this.Language == other.Language);
                returnValue = returnValue && (this.MaxSeconds == other.MaxSeconds);
                returnValue = returnValue && (this.Summary == other.Summary);
            }

            return returnValue;
        }

        /// <summary>
        /// Starts from 13 * 7 = 91, then for each field multiplies by 7 and adds that field's hash,
        /// with null strings adding 0; unchecked lets overflow wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return (((((((13 * 7
                     + this.Port.GetHashCode()) * 7
                     + (this.Host?.GetHashCode() ?? 0)) * 7
                     + this.Tls.GetHashCode()) * 7
                     + this.StrictCertificateCheck.GetHashCode()) * 7
                     + (this.ApiKey?.GetHashCode() ?? 0)) * 7
                     + (this.Language?.GetHashCode() ?? 0)) * 7
                     + this.MaxSeconds.GetHashCode()) * 7
                     + this.Summary.GetHashCode();
            }
        }
    }
}
