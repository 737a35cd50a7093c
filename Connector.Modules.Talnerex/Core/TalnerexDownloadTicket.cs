/*
 * Downloads receipts for selected document events and saves each one as a zip archive holding the
 * receipt XML and its signature files. Init must run first, because it stores the client wrapper
 * and sets the database table prefix to the account's connector login. Settings loading and
 * downloads both depend on that wrapper. Each Process call reloads the per-account XML settings,
 * reads new events from the database and passes them to DownloadTickets, which marks events
 * processed through the subscription event manager. A static lock lets only one Process run at a
 * time across all instances. The settings control is created on first access, and EventProcessed
 * writes its values back to the settings file.
 */
using Connector.Common;
using Connector.Modules.Talnerex.UI;
using Ionic.Zip;
using Syletro.Eds.Api;
using Syletro.Eds.Core;
using Ninject;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;

namespace Connector.Modules.Talnerex.Core
{
    public class TalnerexDownloadTicket : ITalnerexModule
    {
        #region Поля

        private readonly ISqliteDatabase _database;

        /// <summary>
        /// Set by Init and null until then, so Process, DownloadTicket and the settings control all
        /// need Init to have run.
        /// </summary>
        private IClientWrapper _clientWrapper;

        public string Name => "Настройки модуля для компании Obvivex";

        /// <summary>
        /// Only these two event types are listed, but DownloadTickets still checks each event's
        /// type and ticket kind itself.
        /// </summary>
        public List<DocumentEventType> EventTypes { get; } = new List<DocumentEventType>
        {
            DocumentEventType.NewSignatureVerification,
            DocumentEventType.NewTicket
        };

        /// <summary>
        /// After the first read, each read returns the same control cached by CreateUserControl.
        /// </summary>
        public UserControl UserControl => CreateUserControl();

        public bool HasOwnSettings => true;

        /// <summary>
        /// Set by LoadSettings and reused by CreateSettingFile and SaveSettings, so saving relies
        /// on settings having been loaded at least once.
        /// </summary>
        private string _settingpath;

        /// <summary>
        /// Replaced from the file on every Process run, and by SaveSettings with the control's
        /// values.
        /// </summary>
        private TalnerexSettings _setting;

        public Logger Logger => HLogger.Logger;

        private SettingControl _settingControl;

        /// <summary>
        /// Static, so one lock is shared by every instance rather than held per account.
        /// </summary>
        private static readonly object _locker = new object();

        public bool UseSubscription => true;

        #endregion

        #region Конструкторы

        public TalnerexDownloadTicket(ISqliteDatabase database)
        {
            _database = database;
        }

        #endregion

        #region Методы

        
        public string ProjectHashCode => ProjectHashCodes.Talnerex;

        public void Dispose()
        {
            _settingControl?.Dispose();
            _database.Dispose();
        }

        public void Init(IClientWrapper clientWrapper)
        {
            _clientWrapper = clientWrapper;
            // Database table names take the connector login as their prefix, and this must happen
            // before Process calls GetNewEvents.
            _database.SetTableNamePrefix(_clientWrapper.AccountConfigurations.ConnectorLogin);
        }

        /// <summary>
        /// Основной метод.
        /// Данный метод должен обрабатывать события и по необходимости выполнять действия.
        /// </summary>
        /// <param name="cancellationToken">Токен отмены.</param>
        public void Process(CancellationToken cancellationToken)
        {
            
            // TryEnter does not wait. If another call holds the lock, this call returns at once
            // and does nothing, so the events are left for a later run.
            if (Monitor.TryEnter(_locker))
            {
                try
                {
                    // Checked before any file or database work, so a cancelled run touches
                    // nothing.
                    cancellationToken.ThrowIfCancellationRequested();
                    // Settings are re-read on every run, so changes saved to the file take effect
                    // on the next call.
                    _setting = LoadSettings();
                    
                    List<DocumentEvent> documentEvents = _database.GetNewEvents();

                    // A cancellation thrown inside the loop leaves the events not yet reached
                    // unprocessed, so they are read again next time.
                    DownloadTickets(documentEvents, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    Logger.Error("Завершение работы модуля Obvivex по причине отмены выполнения.");
                }
                catch (Exception ex)
                {
                    // Other failures are logged and swallowed, and any events not yet marked
                    // processed stay new.
                    Logger.Error($"Произошла ошибка загрузки квитанций из СФЕРА Курьер. Message {ex.Message}", ExchangePlatform.SfCourier);
                }
                finally         
                {
                    // The lock is released in finally only after a successful TryEnter, so an
                    // exception never leaves it held.
                    Monitor.Exit(_locker);
                }
            }
           
        }

        /// <summary>
        /// Сохранение настроек
        /// </summary>
        public void EventProcessed() { SaveSettings(); }

        /// <summary>
        /// Загрузка и рассылка только квитанций конкретных организаций
        /// </summary>
        /// <param name="documentEvents"></param>
        /// <param name="cancellationToken"></param>
        public void DownloadTickets(List<DocumentEvent> documentEvents, CancellationToken cancellationToken)
        {
            // Requires TalnerexModule.OnLoad to have set the static kernel first.
            ISubscriptionEventManager subscriptionEventManager = TalnerexModule.Kernel.Get<ISubscriptionEventManager>();
            // With default settings EnableProcess is false, so events are only marked processed
            // and nothing is downloaded.
            if (_setting.EnableProcess)
            {
                foreach (DocumentEvent documentEvent in documentEvents)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    // && binds tighter than ||, so the parenthesised part accepts exactly four
                    // pairs of ticket type and extended type. For example, a NewTicket event of
                    // type InvoiceExchangeStatus with extended type DeliveryFromOper qualifies,
                    // while the same ticket type with any other extended type skips the download.
                    if (documentEvent.EventType == DocumentEventType.NewTicket && (documentEvent.TicketType == TransportDocumentType.InvoiceExchangeStatus &&
                                                                                   documentEvent.ExtendedTicketType == ExtendedDocumentType.DeliveryFromOper ||
                                                                                   documentEvent.TicketType == TransportDocumentType.UniversalTransferDocumentStatus &&
                                                                                   documentEvent.ExtendedTicketType ==
                                                                                   ExtendedDocumentType.ConfirmFromOperForUnivDocActTransferOrAccountingDocProvider
                                                                                   ||
                                                                                   documentEvent.TicketType == TransportDocumentType.ReconciliationActStatus
                                                                                   && documentEvent.ExtendedTicketType == ExtendedDocumentType.FormalizedDocument
                                                                                   ||
                                                                                   documentEvent.TicketType == TransportDocumentType.UniversalCorrectionDocumentStatus
                                                                                   && documentEvent.ExtendedTicketType == ExtendedDocumentType.ConfirmFromOperForUnivCorrectionDocument))
                    {
                        // A matching event without TicketId is still marked processed below and
                        // will not come back. One whose receipt failed to save stays new for the
                        // next run.
                        if (documentEvent.TicketId != null)
                        {
                            Logger.Info($"Загрузка квитанции с Id {documentEvent.TicketId}", ExchangePlatform.SfCourier);
                            // The cast unwraps the nullable id checked above, and continue skips
                            // SetEventProcessed for this event.
                            if (!DownloadTicket((long)documentEvent.TicketId))
                                continue;
                        }
                    }

                    // Every other event is marked processed, whether or not it matched.
                    subscriptionEventManager.SetEventProcessed(documentEvent.Id, documentEvent.EventType, GetType(), _clientWrapper.AccountConfigurations.ConnectorLogin, _database);
                }
            }
            else
            {
                // Here events are marked processed without any check of their type.
                foreach (DocumentEvent documentEvent in documentEvents)
                {
                    subscriptionEventManager.SetEventProcessed(documentEvent.Id, documentEvent.EventType, GetType(), _clientWrapper.AccountConfigurations.ConnectorLogin, _database);
                }
            }
        }

        /// <summary>
        /// Метод загрузки квитанции в .zip архив
        /// </summary>
        /// <param name="ticketId"></param>
        /// <returns>false when the receipt could not be saved; the failure is logged.</returns>
        public bool DownloadTicket(long ticketId)
        {
            // Any exception from directory, client or zip work ends in the catch and yields false,
            // so the event is retried on a later run.
            try
            {
                // A null or empty path throws; the catch below logs it and reports the failure.
                if (!Directory.Exists(_setting.DownLoadFilePath))
                {
                    Directory.CreateDirectory(_setting.DownLoadFilePath);

                }

                // The archive is named by ticket id and ignores the mask; for example, ticket 15
                // gives 15.zip in the download folder.
                string filePath = Path.Combine(_setting.DownLoadFilePath, ticketId + ".zip");
                if (File.Exists(filePath))
                {
                    // An archive that already exists counts as success, so the event is marked
                    // processed without a second download or overwrite.
                    return true;
                }
                
                TicketDetails ticketDetails = _clientWrapper.ComClient.TicketGet(ticketId, false, false);

                // A missing ticket also reports success, so its event is marked processed and no
                // file is written.
                if (ticketDetails is null) return true;

                // Entry names are encoded with code page 866, and the using declaration disposes
                // the archive when the method exits.
                using var zip = new ZipFile(Encoding.GetEncoding(866));
                // The mask-built name is also passed to GetSignFiles, which returns the names and
                // data of the signature entries added below.
                var fileName = BuildFileNameString(_setting.TicketNameMask, ticketDetails) + ".xml";
                zip.AddEntry(fileName, ticketDetails.Content.Content);
                var signatures = ticketDetails.GetSignFiles(fileName);

                foreach (var (downloadedFileType, fileNameSign, sign) in signatures)
                {

                    zip.AddEntry(fileNameSign, sign);
                }
                // The archive file is written only here, after all entries are added, so a failure
                // earlier leaves no file and the next run tries again.
                zip.Save(filePath);
               
                Logger.Info("Квитанция загружена [" + filePath + "].", ExchangePlatform.SfCourier);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error($"Ошибка при скачивании квитанции. Message {ex.Message} StackTrace {ex.StackTrace}", ExchangePlatform.SfCourier);
                return false;
            }
        }

        /// <summary>
        /// Метод для построения маски имени файла
        /// </summary>
        /// <param name="mask"></param>
        /// <param name="ticket"></param>
        /// <returns></returns>
        public static string BuildFileNameString(string mask, Ticket ticket)
        {
            // Placeholders are replaced in sequence; for mask "{id}_{1}" with Id 15 and DocumentId
            // 7 the result is "15_7". A null mask throws, which DownloadTicket catches and reports
            // as a failure, and unknown placeholders stay as literal text.
            mask = mask.Replace("{id}", ticket.Id.ToString());
            // {0} becomes the ticket date as day, month and four-digit year with no separators.
            mask = mask.Replace("{0}", ticket.Date.ToString("ddMMyyyy"));
            mask = mask.Replace("{1}", ticket.DocumentId.ToString());
            mask = mask.Replace("{2}", ticket.Direction.ToString());
            mask = mask.Replace("{3}", ticket.Type.ToString());
            mask = mask.Replace("{4}", ticket.ExtendedType.ToString());

            return mask;
        }

        /// <summary>
        /// Метод для создания настроек модуля
        /// </summary>
        /// <returns></returns>
        private UserControl CreateUserControl()
        {
            // The control is built once with the client wrapper and the settings from the file.
            // Later reads return the same instance, so unsaved edits stay in it.
            if (_settingControl == null)
            {
                _settingControl = new SettingControl(_clientWrapper);
                _settingControl.Init(LoadSettings());
            }
            return _settingControl;
        }

        #region SETTING PARAMS
        
        /// <summary>
        /// Метод для заружки настроек модуля
        /// </summary>
        /// <returns></returns>
        private TalnerexSettings LoadSettings()
        {
            //Название файла в котором будут храниться настройки
            //Загрузка настроек
            _settingpath =
                Path.Combine(
                    Path.Combine(
                        Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Courier"),
                        _clientWrapper.AccountConfigurations.ConnectorLogin), 
                    "HSettings.xml");
            
            // The file is Courier/<connector login>/HSettings.xml under the assembly's folder, so
            // each login has its own settings. On an account's first run a default file is written
            // before it is read.
            if (!File.Exists(_settingpath))
            {
                CreateSettingFile();
            }

            Logger.Info($"Настройки модуля файл {_settingpath}", ExchangePlatform.SfCourier);

            // If deserialization returns null, the code falls back to defaults, in which
            // EnableProcess is false.
            var settings = Utils.DeserializeFromFile<TalnerexSettings>(_settingpath);
            if (settings is null)
            {
                settings = new TalnerexSettings();
            }

            return settings;
        }

        /// <summary>
        /// Метод создания дефолтных настроек модуля
        /// </summary>
        private void CreateSettingFile()
        {
            // _setting is reset to defaults here as well as written to disk, and LoadSettings then
            // reads the file back anyway.
            _setting = new TalnerexSettings();

            // Write errors are logged, not thrown, so LoadSettings goes on to read whatever the
            // path holds.
            try
            {
                using (StreamWriter writer = new StreamWriter(_settingpath))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(TalnerexSettings));
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ser.Serialize(writer, _setting, ns);
                    Logger.Info($"Настройки модуля для компании Obvivex сохранены успешно.", ExchangePlatform.SfCourier);
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"Ошибка сохранения настроек в xml. Message {ex.Message} StackTrace {ex.StackTrace}", ExchangePlatform.SfCourier);
            }
        }

        /// <summary>
        /// Метод сохранения настроек
        /// </summary>
        private void SaveSettings()
        {
            // Reading UserControl creates the control if it does not exist yet, and in that case
            // its values come straight from the file.
            _setting = ((SettingControl)UserControl).GetSettings();

            try
            {
                // StreamWriter overwrites the whole file with the control's current values.
                using (StreamWriter writer = new StreamWriter(_settingpath))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(TalnerexSettings));
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ser.Serialize(writer, _setting, ns);
                    Logger.Info($"Настройки модуля для компании Obvivex сохранены успешно.", ExchangePlatform.SfCourier);
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"Ошибка сохранения настроек в xml. Message {ex.Message} StackTrace {ex.StackTrace}", ExchangePlatform.SfCourier);
            }
        }
        #endregion

        #endregion
    }
}
