/*
 * Drives a subscription-based document module: events are pulled from a server subscription into a
 * local SQLite table, handled, and then cleaned up. Process runs that pipeline under a static
 * guard so only one run is active at a time, and only when the per-login settings file enables it.
 * For arrived or approval-step events whose document card has one particular type code, it builds
 * a fixed notification letter and hands it to MailSender; events of other types are just marked
 * processed. Settings live in one XML file per login and are edited through a SettingControl whose
 * values SaveSettings writes back. Init must run before Process or the control, since the settings
 * path and table names depend on the client wrapper's login.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Connector.Common;
using Syletro.Eds.Api;
using Syletro.Eds.Core;
using NLog;

namespace Connector.Modules.MirerelSubscription.Core
{
    public class MirerelSubscriptionWorker : IMirerelSubscriptionModule
    {
        /// <summary>
        /// Static, so the guard is shared by every worker instance in the process: 0 means idle, 1
        /// means a run is in progress.
        /// </summary>
        private static int _taskProcess = 0;
        private IClientWrapper _clientWrapper;
        private string _settingPath;
        private UI.SettingControl _settingControl;
        private readonly ISqliteDatabase _database;
        private UI.MirerelSettings _setting;

        /// <summary>
        /// The worker owns the database passed in here and disposes it in Dispose.
        /// </summary>
        public MirerelSubscriptionWorker(ISqliteDatabase database)
        {
            _database = database;
            // These are the two types EventProcess handles; UpdateUnUseEvents marks every other
            // type processed.
            EventTypes.Add(DocumentEventType.DocumentArrived);
            EventTypes.Add(DocumentEventType.ApprovalStepCompleted);
        }


        public string Name => "Модуль подписки документов для " + MirerelSubscriptionModule.CompanyName;
        public UserControl UserControl => CreateUserControl();
        public Logger Logger => MirerelLogger.Logger;
        public bool HasOwnSettings => true;
        public bool UseSubscription => true;
        public string ProjectHashCode => ProjectHashCodes.MirerelSubscription;
        public List<DocumentEventType> EventTypes { get; } = new List<DocumentEventType>();

        public void Dispose()
        {
            _settingControl?.Dispose();
            _database.Dispose();
        }

        public void Process(CancellationToken cancellationToken)
        {
            // Settings are reread from disk on each run, so a change to EnableProcess in the file
            // takes effect on the next call.
            _setting = LoadSettings();
            if (!_setting.EnableProcess)
                return;

            // Atomically swaps 0 for 1; a call that finds 1 returns at once without waiting, so
            // overlapping calls are skipped rather than queued.
            if (Interlocked.CompareExchange(ref _taskProcess, 1, 0) == 0)
            {
                try
                {
                    // Cancellation is checked only here, before the pipeline starts; once
                    // LoadEvents begins, the run goes on to the end.
                    cancellationToken.ThrowIfCancellationRequested();
                    LoadEvents();
                    EventProcess();
                    
                    // Other event types are marked processed only after EventProcess has run, and
                    // then all processed rows are removed in a single delete.
                    UpdateUnUseEvents();

                    DeleteProcessedEvents();
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }
                finally
                {
                    // Reset in finally, so an exception in any step still frees the guard for the
                    // next run.
                    _taskProcess = 0;
                }
            }
        }

        /// <summary>
        /// Any new row that is neither an arrival nor an approval step is marked processed without
        /// being handled, so DeleteProcessedEvents clears it.
        /// </summary>
        private void UpdateUnUseEvents()
        {
            var news = _database.GetNewEvents()
                .Where(x => !(x.EventType == DocumentEventType.DocumentArrived ||
                             x.EventType == DocumentEventType.ApprovalStepCompleted)).ToList();
            foreach (var e in news)
            {
                _database.SetEventProcessed(e.Id);
            }
        }

        private void DeleteProcessedEvents()
        {
            _database.DeleteProcessedEvents();
        }

        private void LoadEvents()
        {
            var token = _setting.SubscriptionToken;
            // Asks for up to 15000 events in one call from the subscription named by the saved
            // token.
            var events = _clientWrapper.ComClient.GetSubscriptionEventsWithTotalsByCount(token, 15000);
            var deleteEvents = new List<long>();
            foreach (DocumentEvent e in events.Events)
            {
                // Inserted one at a time so each result is known; only events the database
                // accepted are removed from the server subscription, so a rejected insert leaves
                // the event there to be fetched again on the next run.
                var result = _database.InsertDocumentEvents(new[] { e });
                if (!result) continue;
                deleteEvents.Add(e.Id);
                Logger.Info(
                    $"Добавлено событие в БД {e.Id} {e.ExtendedTicketType}, пользователь :{_clientWrapper.AccountConfigurations.Login}", ExchangePlatform.Diadoc);
            }

            // The removal call is skipped when nothing was inserted, for example on an empty batch
            // or when every insert returned false.
            if (deleteEvents.Any())
            {
                _clientWrapper.ComClient.RemoveSubscriptionEvents(token, deleteEvents.ToArray());
                Logger.Info($"Удалены события из подписки {token} id : {string.Join(",", deleteEvents)}, пользователь :{_clientWrapper.AccountConfigurations.Login}" , ExchangePlatform.Diadoc);
            }
        }

        private void EventProcess()
        {
            try
            {
                var events = _database.GetNewEvents()
                    .Where(x => x.EventType == DocumentEventType.DocumentArrived || x.EventType == DocumentEventType.ApprovalStepCompleted).ToList();
                foreach (var e in events)
                {
                    // Item1 flags an error and Item2 is the card; on an error or a null card the
                    // event stays new and is tried again on the next run.
                    var result = _clientWrapper.GetDocumentCard(e.DocumentId);
                    var isError = result.Item1;
                    var document = result.Item2;
                    if ((!isError) && (document != null))
                    {
                        // Only this type code triggers mail; events for other documents are still
                        // marked processed below.
                        if (document.DocumentTypeCode == "Agreement_Cooperation")
                        {
                            var from = new System.Net.Mail.MailAddress("robot@courier.example");
                            // The recipient is read from mailAdress.txt in the assembly folder and
                            // trimmed; a missing file or a bad address throws, which ends the loop
                            // through the catch below and leaves the remaining events new.
                            var to = new System.Net.Mail.MailAddress(File.ReadAllText(MailCredentials.AssemblyFolder + "\\mailAdress.txt").Trim());
                            var message = new System.Net.Mail.MailMessage(from, to);
                            // Looks up the receiving company to put its tax identifiers and
                            // participant code into the letter.
                            var recUnit = _clientWrapper.ComClient.Company(document.ReceiverId);
                            message.Body = "Документ «Соглашение о сотрудничестве» №1 от 26.10.2015 от компании\r\n" +
                                           "ПАО \"TelveRel\"\r\n" +
                                           "ИНН 0000000000\r\n" +
                                           "КПП 000000000\r\n" +
                                           "\r\n" +
                                           $"для компании {document.ReceiverName}\r\n" +
                                           $"ИНН {recUnit.Inn}\r\n" +
                                           $"КПП {recUnit.Kpp}\r\n" +
                                           $"Идентификатор участника ЭДО: {recUnit.Code}\r\n" +
                                           "\r\n" +
                                           "подписан.\r\n" +
                                           "\r\n" +
                                           "Чтобы просмотреть документ, войдите в сервис https://courier.example\r\n" +
                                           "\r\n" +
                                           "-\r\n" +
                                           "СФЕРА Курьер\r\n" +
                                           "Обмен электронными документами\r\n" +
                                           "http://www.courier.example\r\n";
                            message.BodyEncoding = System.Text.Encoding.UTF8;
                            message.Subject = "Документ «Соглашение о сотрудничестве» №1 от 26.10.2015";
                            message.SubjectEncoding = System.Text.Encoding.UTF8;

                            var mailSender = new MailSender();
                            var list = new List<System.Net.Mail.MailMessage>();
                            list.Add(message);
                            // SendMail returns once the tasks are queued, so the log line below
                            // records that a send was started, not that it succeeded.
                            mailSender.SendMail(list);
                            
                            Logger.Info($"Отправлен документ \"Соглашение о Сотрудничестве\" от {message.From} по адресу {message.To}", ExchangePlatform.Diadoc);

                        }

                        // The event is marked processed once the mail has been handed off, so a
                        // failed send is not tried again.
                        _database.SetEventProcessed(e.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString(), ExchangePlatform.Diadoc);
            }
        }

        public void EventProcessed()
        {
            SaveSettings();
        }

        /// <summary>
        /// Table names are prefixed with the connector login, so each account keeps its own event
        /// tables in the shared database.
        /// </summary>
        public void Init(IClientWrapper clientWrapper)
        {
            _clientWrapper = clientWrapper;
            _database.SetTableNamePrefix(_clientWrapper.AccountConfigurations.ConnectorLogin);
            _setting = LoadSettings();
        }

        private UI.MirerelSettings LoadSettings()
        {
            // Path is <assembly folder>\Courier\<login>\MirerelSettings.xml; SaveSettings writes
            // back to the same file.
            _settingPath = Path.Combine(Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Courier"), _clientWrapper.AccountConfigurations.Login), "MirerelSettings.xml");
            // A missing file is first written with default settings, in which EnableProcess is
            // false, so Process does nothing until processing is enabled.
            if (!File.Exists(_settingPath))
            {
                CreateSettingFile();
            }
            Logger.Info("Настройки модуля, файл " + _settingPath);
            // If deserialization gives null, the module runs with defaults, which keep processing
            // disabled.
            return Utils.DeserializeFromFile<UI.MirerelSettings>(_settingPath) ?? new UI.MirerelSettings();
        }

        private void CreateSettingFile()
        {
            // Also replaces the in-memory settings with defaults before LoadSettings reads the new
            // file.
            _setting = new UI.MirerelSettings();
            try
            {
                using (StreamWriter sw = new StreamWriter(_settingPath))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(UI.MirerelSettings));
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ser.Serialize(sw, _setting, ns);
                    Logger.Info("Настройки модуля для компании Telverel сохранены успешно.");
                }
            }
            catch (Exception e)
            {
                Logger.Error("Ошибка сохранения настроек в xml. Message " + e.Message +
                             " StackTrace " + e.StackTrace);
            }
        }

        private void SaveSettings()
        {
            // Going through UserControl builds and initializes the control if it was never shown,
            // in which case the values written are the ones just loaded from disk.
            _setting = ((UI.SettingControl)UserControl).GetSettings();
            try
            {
                using (StreamWriter sw = new StreamWriter(_settingPath))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(UI.MirerelSettings));
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ser.Serialize(sw, _setting, ns);
                    Logger.Info("Настройки модуля для компании Telverel сохранены успешно.");
                }
            }
            catch (Exception e)
            {
                Logger.Error("Ошибка сохранения настроек в xml. Message " + e.Message +
                             " StackTrace " + e.StackTrace);
            }
        }

        /// <summary>
        /// The control is created once and reused; its Init loads settings from disk and fills the
        /// token list from the server.
        /// </summary>
        private UserControl CreateUserControl()
        {
            if (_settingControl == null)
            {
                _settingControl = new UI.SettingControl(_clientWrapper);
                _settingControl.Init(LoadSettings());
            }

            return _settingControl;
        }
    }
}
