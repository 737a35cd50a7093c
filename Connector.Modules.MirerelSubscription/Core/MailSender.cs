/*
 * Sends mail messages over SMTP using the settings read by MailCredentials. Both SendMail
 * overloads reload the settings from the file into the Credentials property, then start one
 * background task per message that calls Send. Send reads that property when the task runs and
 * builds a new SmtpClient for each message. Send logs its own SMTP failures, and a fault
 * continuation logs anything else a task throws. From builds the sender address from the
 * configured UserName on first use and caches it in a static field.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using Connector.Common;
using NLog;

namespace Connector.Modules.MirerelSubscription.Core
{
    public class MailSender
    {
        private MailSender _instance;

        public MailSender Instance => _instance ?? (_instance = new MailSender());

        /// <summary>
        /// Shared by every task this object starts; Send reads it when the task actually runs, not
        /// when the task was queued.
        /// </summary>
        private MailCredentials Credentials { get; set; }

        public Logger Logger => MirerelLogger.Logger;

        /// <summary>
        /// Sets the property directly, but each SendMail call then overwrites it with a fresh load
        /// from the file.
        /// </summary>
        public void SetCredentials(MailCredentials credentials)
        {
            Credentials = credentials;
        }

        /// <summary>
        /// Рассылает сообщения
        /// </summary>
        public void SendMail(List<MailMessage> list)
        {
            // Reading the file on every call means edits to it apply to the next batch; a null
            // result stops the whole batch before any task starts.
            Credentials = MailCredentials.LoadCredentialFromXml();
            if (Credentials == null)
            {
                Logger.Error("Рассылка почты недоступна, не указаны параметры пользователя и сервера исходящих писем.", ExchangePlatform.Diadoc);
                return;
            }
            try
            {
                
                foreach (var message in list)
                {
                    // Each message goes out on its own task, and the method returns without
                    // waiting. Send logs its own SMTP errors, the continuation anything else it
                    // throws, so the catch here sees only failures to start a task.
                    Task.Factory.StartNew(() => { Send(message); }).ContinueWith(send => Logger.Error(send.Exception.InnerException.ToString(), ExchangePlatform.Diadoc), TaskContinuationOptions.OnlyOnFaulted);
                }
            }
            catch (Exception e)
            {
                Logger.Error("Рассылка почты недоступна ошибка " + e.Message, ExchangePlatform.Diadoc);
            }

        }

        public void SendMail(MailMessage message)
        {
            // Same load and null check as the list overload, for a single message.
            Credentials = MailCredentials.LoadCredentialFromXml();
            if (Credentials == null)
            {
                Logger.Error("Рассылка почты недоступна, не указаны параметры пользователя и сервера исходящих писем.", ExchangePlatform.Diadoc);
                return;
            }
            try
            {
                Task.Factory.StartNew(() => { Send(message); }).ContinueWith(send => Logger.Error(send.Exception.InnerException.ToString(), ExchangePlatform.Diadoc), TaskContinuationOptions.OnlyOnFaulted);
                // Blocks the caller for half a second after queueing; the send may still be
                // running, or may not have started yet.
                Thread.Sleep(500);
            }
            catch (Exception e)
            {
                Logger.Error(e.ToString(), ExchangePlatform.Diadoc);
            }
        }

        /// <summary>
        /// Отсылает сообщения
        /// </summary>
        /// <param name="message"></param>
        public void Send(MailMessage message)
        {
            // Covers callers that invoke Send directly without ever loading or setting
            // credentials.
            if (Credentials == null)
            {
                Logger.Error("Рассылка почты недоступна, т.к. не указаны параметры пользователя и сервера исходящих писем.", ExchangePlatform.Diadoc);
                return;
            }

            using (var smtpClient = new SmtpClient())
            {
                // With UseAd the client signs in as the current Windows account, and UserName,
                // PassWord and EnableSsl are ignored.
                if (Credentials.UseAd)
                {
                    smtpClient.Host = Credentials.Host;
                    if (!string.IsNullOrEmpty(Credentials.Port))
                    {
                        // A non-numeric port makes Convert.ToInt32 throw outside the try below, so
                        // the exception leaves Send; SendMail logs it.
                        smtpClient.Port = Convert.ToInt32(Credentials.Port);
                    }

                    smtpClient.UseDefaultCredentials = true;
                    smtpClient.Credentials = CredentialCache.DefaultNetworkCredentials;
                    Logger.Info($"Подготовка к отправке письма : хост {smtpClient.Host} порт  {smtpClient.Port} пользователь  {smtpClient.Credentials}", ExchangePlatform.Diadoc);
                }
                else
                {
                    // Explicit login and password from the settings file, with SSL as configured.
                    smtpClient.Credentials = new NetworkCredential(Credentials.UserName, Credentials.PassWord);

                    smtpClient.Host = Credentials.Host;
                    if (!string.IsNullOrEmpty(Credentials.Port))
                    {
                        smtpClient.Port = Convert.ToInt32(Credentials.Port);
                    }
                    smtpClient.EnableSsl = Credentials.EnableSsl;
                }

                try
                {
                    // Synchronous send inside the background task; a failure is logged here and
                    // not rethrown, so the fault continuation never receives it.
                    smtpClient.Send(message);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString(), ExchangePlatform.Diadoc);
                }
            }
        }

        /// <summary>
        /// Static cache shared by all instances; once it is filled, later edits to the settings
        /// file do not change it unless the setter replaces it.
        /// </summary>
        static MailAddress _from = null;
        public static MailAddress GetFromAdress() 
        {
            return From;
        }
        
        /// <summary>
        /// Адрес отправителя писем
        /// </summary>
        public static MailAddress From
        {
            get
            {
                // Built on first read from UserName in the settings file, which must be a valid
                // address for MailAddress to accept it.
                return _from ?? (_from = new MailAddress(MailCredentials.LoadCredentialFromXml().UserName));
            }
            set { _from = value; }
        }


    }
}
