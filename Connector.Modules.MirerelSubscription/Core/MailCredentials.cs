/*
 * Loads outgoing-mail settings by deserializing an XML file that sits next to the module's
 * assembly. Callers get null both when the file is absent and when reading or parsing fails, and
 * each case is logged, so every caller must null-check the result.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Connector.Common;

namespace Connector.Modules.MirerelSubscription.Core
{
    public class MailCredentials
    {
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string Host { get; set; }
        /// <summary>
        /// Kept as text; Send converts it to a number only when it is non-empty.
        /// </summary>
        public string Port { get; set; }
        public bool IsAsinc { get; set; }
        public bool EnableSsl { get; set; }
        public bool UseAd { get; set; }

        public static MailCredentials LoadCredentialFromXml()
        {
            try
            {
                const string fileName = "mailSettings.xml";
                // AssemblyFolder is recomputed on each call, so the file is looked up afresh every
                // time settings are loaded.
                var file = Path.Combine(AssemblyFolder, fileName);

                if (File.Exists(file))
                {
                    using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        var serializer = new XmlSerializer(typeof(MailCredentials));
                        return (MailCredentials)serializer.Deserialize(fs);
                    }
                }
                else
                {
                    MirerelLogger.Logger.Info($"Ошибка загрузка настройки почты: отсутствует файл", ExchangePlatform.Diadoc);

                    return null;
                }
            }
            catch (Exception e)
            {
                MirerelLogger.Logger.Error($"Ошибка загрузка настройки почты. Message {e.Message}", ExchangePlatform.Diadoc);
                return null;
            }
        }
        public static string AssemblyFolder
        {
            get
            {
                // CodeBase is a file URI whose Path part is still percent-escaped, so it is
                // unescaped before the directory is taken; a folder stored as My%20App comes back
                // as My App.
                var uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

    }
}
