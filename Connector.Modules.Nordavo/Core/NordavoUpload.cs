/*
 * Scans a configured folder for spreadsheets of buyer rows and an HTML template, then for each
 * valid row fills the template, renders it to PDF and queues it as a signed delayed dispatch
 * through the client wrapper. Init stores the wrapper and loads settings from an XML file kept per
 * connector login, and it must run before Process, the settings control or a save. Process is
 * guarded by a static flag so that only one run, across all instances, works at a time. Load sorts
 * the files by extension, and CreateAgreement checks each row with ClientValid before passing it
 * to LoadPdfTemplate and CreateDelayedDispatch. The settings control gets its own deserialized
 * copy of the file, and EventProcessed writes the control's values back and makes them the current
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Connector.Common;
using Connector.Modules.Nordavo.UI;
using ExpertPdf.PdfCreator;
using Syletro.Eds.Api;
using Syletro.Eds.Core;
using NLog;

namespace Connector.Modules.Nordavo.Core
{
    internal class NordavoUpload : INordavoModule
    {
        /// <summary>
        /// Static, so it is shared by every instance: 1 while a Process run is active, 0 otherwise.
        /// </summary>
        private static int _taskProcess;
        /// <summary>
        /// This instance's settings file, set by LoadSettings.
        /// </summary>
        private string _settingPath;
        private IClientWrapper _clientWrapper;
        /// <summary>
        /// Path of the last .htm file seen by Load; it is used as the template and deleted after a
        /// run that had spreadsheets.
        /// </summary>
        private string _patternFile;
        private SettingControl _settingControl;
        /// <summary>
        /// Spreadsheets read in the current run; they are deleted once the agreements are built.
        /// </summary>
        private List<string> _sourceFiles;
        /// <summary>
        /// Current settings, set by Init from the file and replaced by SaveSettings with the
        /// control's values.
        /// </summary>
        private NordavoSettings _nordavoSetting;

        #region Properties
        public bool HasOwnSettings => true;
        public List<ClientInfo> ListCompany { get; set; }
        public Logger Logger => NordavoLogger.Logger;
        public string Name => "Настройки модуля для компании АБВ";
        /// <summary>
        /// Each read returns the same control, which is created and filled from the settings file
        /// on first access.
        /// </summary>
        public UserControl UserControl => CreateUserControl();
        public List<DocumentEventType> EventTypes { get; } = new List<DocumentEventType>();
        /// <summary>
        /// Событие подключает модуль в пользовательских настройках.
        /// </summary>
        public bool UseSubscription { get; }

        /// <summary>
        /// Идентификатор продукта.
        /// </summary>
        public string ProjectHashCode => ProjectHashCodes.Nordavo;
        #endregion

        #region Methods
        /// <summary>
        /// Disposes the settings control only if it was created.
        /// </summary>
        public  void Dispose()
        {
            _settingControl?.Dispose();
        }

        //конфигурвция окончена - засейвить
        public void EventProcessed()
        {
            // Saves the values now in the settings control, creating the control first if it was
            // never shown.
            SaveSettings();
        }

        /// <summary>
        /// Must run before Process or the settings control, because LoadSettings needs the
        /// wrapper's connector login and Process reads _nordavoSetting.
        /// </summary>
        public void Init(IClientWrapper clientWrapper)
        {
            ExpertPdf.PdfCreator.LicensingManager.LicenseKey = "YOUR-EXPERTPDF-LICENSE-KEY";
            _clientWrapper = clientWrapper;
                _nordavoSetting = LoadSettings();
        }

        /// <summary>
        /// If another run holds the flag, the call returns at once and does nothing.
        /// </summary>
        public void Process(CancellationToken cancellationToken)
        {
            // CompareExchange sets the flag to 1 only if it was 0 and returns the old value, so
            // exactly one of several concurrent callers gets in.
            if (Interlocked.CompareExchange(ref _taskProcess, 1, 0) == 0)
            {
                try
                {
                    // Each run starts from no rows and no source files, so nothing read in an
                    // earlier run is sent again.
                    ListCompany = new List<ClientInfo>();
                    _sourceFiles = new List<string>();
                    // Subfolders are not scanned; files are handled in the order returned. With
                    // upload off the folder is not read at all.
                    string[] fileEntries = _nordavoSetting.EnableUploadAgreement ? Directory.GetFiles(_nordavoSetting.SourceFilePath) : new string[0];
                    foreach (string name in fileEntries)
                        Load(name, cancellationToken);
                    // Source files are deleted only after every agreement has been built; an
                    // exception on the way leaves them in the folder, and a template without a
                    // spreadsheet waits there for one.
                    if (_sourceFiles.Any())
                    {
                        CreateAgreement(cancellationToken);
                        
                        foreach (var file in _sourceFiles)
                            File.Delete(file);
                        // Only the chosen template is deleted; any other .htm files stay in the
                        // folder.
                        File.Delete(_patternFile);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancellation raised by ThrowIfCancellationRequested inside the loops ends
                    // the run here, before any file is deleted.
                    Logger.Error("Завершение работы модуля по причине отмены выполнения.");
                }
                catch (Exception ex)
                {
                    Logger.Error(
                        $"Ошибка обработки в модуле {Assembly.GetAssembly(typeof(INordavoModule))}. Message {ex.Message}",
                        ExchangePlatform.Nordavo);
                }
                // Reached after success and after either caught exception, so a later Process call
                // can run.
                _taskProcess = 0;
            }
        }

        // ищем тип конфигурации и складываем в правильное место
        private void Load(string dataFileName, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (_sourceFiles == null)
                _sourceFiles = new List<string>();
            var extension = Path.GetExtension(dataFileName);
            switch (extension)
            {
                case ".xls":
                case ".xlsx":
                    // The rows of every spreadsheet in the folder are processed.
                    ListCompany.AddRange(XlsParser.LoadDataFromExcel(dataFileName));
                    _sourceFiles.Add(dataFileName);
                    break;
                case ".htm":
                    // When there are several .htm files, the last one listed wins.
                    _patternFile = dataFileName;
                    break;
            }
        }

        // проверяем валиден ли клиент
        private bool ClientValid(ClientInfo clientInfo)
        {
            bool validClient;

            if (clientInfo.Inn.Length == 10 || clientInfo.Inn.Length == 12)
            {
                if (!string.IsNullOrEmpty(clientInfo.Kpp) || clientInfo.Inn.Length == 12)
                {
                    try
                    {
                        // A lookup that finds nothing or throws marks only this row invalid and
                        // logs it, so the remaining rows are still processed.
                        var client = _clientWrapper.ComClient.FindCompany(clientInfo.Inn, string.Empty, clientInfo.Kpp);
                        if (client != null)
                            validClient = true;
                        else
                        {
                            Logger.Error($"Компания {clientInfo.Name} с ИНН: {clientInfo.Inn} КПП:{clientInfo.Kpp} не найдена, номер строки: : {clientInfo.Number}", ExchangePlatform.Nordavo);
                            validClient = false;
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Error($"Компания {clientInfo.Name} с ИНН: {clientInfo.Inn} КПП:{clientInfo.Kpp} не найдена, номер строки: : {clientInfo.Number} {e.Message}", ExchangePlatform.Nordavo);
                        validClient = false;
                    }
                }
                else
                {
                    validClient = false;
                    Logger.Error($"Не заполнено обязательное поле - КПП, номер строки: : {clientInfo.Kpp}, номер строки: : {clientInfo.Number}", ExchangePlatform.Nordavo);
                }
            }
            else
            {
                validClient = false;
                Logger.Error($"Не корректный ИНН {clientInfo.Inn} компания: {clientInfo.Name}, номер строки: : {clientInfo.Number}", ExchangePlatform.Nordavo);
            }
            if (string.IsNullOrEmpty(clientInfo.Contract))
            {
                validClient = false;
                Logger.Error($"Не заполнено обязательное поле - ПокупательДоговор, номер строки: : {clientInfo.Number}", ExchangePlatform.Nordavo);
            }
            return validClient;
        }

        // формируем соглашения
        private void CreateAgreement(CancellationToken cancellationToken)
        {
            if (ListCompany.Any())
            {
                // An exception while building a PDF or dispatching leaves this loop and ends the
                // whole run through Process's catch.
                foreach (var client in ListCompany)
                {
                    if (ClientValid(client))
                    {
                        var agreement = LoadPdfTemplate(client, cancellationToken);
                        CreateDelayedDispatch(agreement, client, cancellationToken);
                    }
                }
            }
        }

        /// <summary>
        /// Queues the PDF as an agreement that needs signing, addressed to the row's INN and KPP
        /// and valid from one day to sixty days after now.
        /// </summary>
        private void CreateDelayedDispatch(byte[] agreement, ClientInfo clientInfo, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            DelayedDispatch delayedDispatch = new DelayedDispatch
            {
                Content = agreement,
                IsNeedSign = true,
                FileName = "Соглашение о документообороте в электронном виде.pdf",
                From = DateTime.Now.AddDays(1),
                To = DateTime.Now.AddDays(60),
                Number = "Б/Н",
                TypeCode = "Agreement_Cooperation",
                MimeType = "application/pdf",
                Receivers = new List<ClientQuery>()
                {
                    new ClientQuery()
                    {
                        Inn = clientInfo.Inn,
                        Kpp = clientInfo.Kpp
                    }
                }
            };

            // Success is logged only when the call returns a positive value; otherwise nothing is
            // logged for the row.
            if (_clientWrapper.ComClient.AddDelayedDispatch(delayedDispatch) > 0)
            {
                Logger.Info($" Соглашение о документообороте в электронном виде компании " +
                               $"{clientInfo.Name} с ИНН: {clientInfo.Inn} КПП:{clientInfo.Kpp}" +
                               $" успешно отправлено. ", ExchangePlatform.Nordavo);
            }
        }

        /// <summary>
        /// Replaces _nordavoSetting with defaults and writes them out, so a missing file comes
        /// back with upload off. Write errors are logged, not thrown.
        /// </summary>
        private void CreateSettingFile()
        {
                _nordavoSetting = new NordavoSettings();
            
            try
            {
                // The writer overwrites any existing settings file.
                using (StreamWriter settingFile = new StreamWriter(_settingPath))
                {
                    var serializer = new XmlSerializer(typeof(NordavoSettings));
                    var xmlNameSpaces = new XmlSerializerNamespaces();

                    serializer.Serialize(settingFile, _nordavoSetting, xmlNameSpaces);

                    Logger.Info($"Настройки модуля для компании АБВ сохранены успешно.", ExchangePlatform.Nordavo);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Ошибка сохранения настроек в xml. Message " + ex.Message +
                             " StackTrace " + ex.StackTrace, ExchangePlatform.Nordavo);
            }
        }
        private UserControl CreateUserControl()
        {
            // Created once; the control gets its own deserialized copy of the file, separate from
            // _nordavoSetting until SaveSettings runs.
            if (_settingControl == null)
            {
                _settingControl = new SettingControl();
                _settingControl.Init(LoadSettings());
            }
            return _settingControl;
        }

        /// <summary>
        /// Fills the template's placeholders with the row's values and writes the result to a temp
        /// file so the HTML converter can read it from disk. It then renders one A4 portrait page
        /// and returns the PDF bytes.
        /// </summary>
        private byte[] LoadPdfTemplate(ClientInfo clientInfo, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            string guid = Guid.NewGuid().ToString();

            // Путь относительно промежуточного хранилища.
            string tempDir = _nordavoSetting.SourceFilePath;
            string pathPattern = Path.Combine(tempDir, _patternFile);
            // The GUID name keeps temp files distinct, and the .html extension keeps Load from
            // taking them as templates.
            string pathTemporaryPaint = Path.Combine(tempDir, guid + ".html");
            // Every occurrence of each placeholder is replaced; a placeholder absent from the
            // template leaves the text unchanged.
            string html = File.ReadAllText(pathPattern).Replace("ПокупательНаименование", clientInfo.Name)
                                                           .Replace("ПокупательИНН", clientInfo.Inn)
                                                           .Replace("ПокупательКПП", clientInfo.Kpp)
                                                           .Replace("ПокупательДоговор", clientInfo.Contract);
            using (StreamWriter sw = new StreamWriter(pathTemporaryPaint))
            {
                
                sw.Write(html);
            }
            Document document = new Document
            {
                CompressionLevel = CompressionLevel.Normal,
                Margins = new Margins(100, 10, 0, 0),
                Security =
                {
                    CanPrint = true,
                    UserPassword = string.Empty
                },
                DocumentInformation =
                {
                    Author = "NordavoUploadModule"
                }
            };
            // The page is added before the footer because FooterTemplate reads Pages[0]; the
            // footer spans that page's width and is 80 units high.
            PdfPage mainPage = document.Pages.AddNewPage(PageSize.A4, new Margins(0, 20, 20, 0), PageOrientation.Portrait);
            document.FooterTemplate = document.AddTemplate(document.Pages[0].ClientRectangle.Width, 80);


            HtmlToPdfElement htmlToPdfConverter = new HtmlToPdfElement(pathTemporaryPaint);
            mainPage.AddElement(htmlToPdfConverter);
            var ms = new MemoryStream();
            document.Save(ms);
            var data = ms.ToArray();
            // The temp file is removed only after the PDF is saved; an exception before this point
            // leaves it in the folder.
            File.Delete(pathTemporaryPaint);
            ms.Close();
            return data;
        }

        /// <summary>
        /// Also sets _settingPath, which SaveSettings and CreateSettingFile use, so it must run
        /// before them. Each call returns a fresh object read from the file, even right after
        /// defaults are written.
        /// </summary>
        private NordavoSettings LoadSettings()
        {
            // Path is <assembly folder>\Courier\<connector login>\NordavoSettings.xml, giving
            // each login its own file.
            _settingPath = Path.Combine(Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Courier"), _clientWrapper.AccountConfigurations.ConnectorLogin), "NordavoSettings.xml");
            if (!File.Exists(_settingPath))
            {
                CreateSettingFile();
            }
            Logger.Info("Настройки модуля файл " + _settingPath, ExchangePlatform.Nordavo);
            return Utils.DeserializeFromFile<NordavoSettings>(_settingPath);
        }

        private void SaveSettings()
        {
            // Reading UserControl creates the control from the file if it was never shown, in
            // which case the file's values are saved back unchanged. The cast holds because
            // CreateUserControl always returns a SettingControl.
            _nordavoSetting = ((SettingControl)UserControl).GetSettings();

            try
            {
                using (StreamWriter settingFile = new StreamWriter(_settingPath))
                {
                    var serializer = new XmlSerializer(typeof(NordavoSettings));
                    var xmlNameSpaces = new XmlSerializerNamespaces();

                    serializer.Serialize(settingFile, _nordavoSetting, xmlNameSpaces);

                    Logger.Info($"Настройки модуля для компании АБВ сохранены успешно.", ExchangePlatform.Nordavo);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Ошибка сохранения настроек в xml. Message " + ex.Message + " StackTrace " + ex.StackTrace, ExchangePlatform.Nordavo);
            }
        } 
        #endregion
    }
}
