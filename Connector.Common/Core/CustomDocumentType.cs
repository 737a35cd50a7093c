/*
 * Defines the fixed set of document kinds the connector tells apart, giving each one an identifier
 * and two string forms: a Russian display text in a Description attribute and a wire code in an
 * EnumMember attribute. The display text can be read at run time through reflection on the enum
 * field, and a serializer that honours EnumMember writes and reads the code string in place of the
 * identifier. The numbers run without a gap from 0 to 185. The first 155 are assigned by position
 * and the rest are written out, so the order of members matters whenever values are stored or
 * compared as integers.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Connector.Common.Core
{
    /// <summary>
    /// No underlying type is given, so the values are int. There is no Flags attribute and the
    /// values are consecutive rather than powers of two, so members cannot be combined bitwise. A
    /// cast from an int outside 0 to 185 still compiles and yields a value with no name, display
    /// text or code.
    /// </summary>
    public enum CustomDocumentType
    {
        /// <summary>
        /// All is the one member without an EnumMember attribute, so it has no wire code of its
        /// own. It also takes the value 0, which is what default(CustomDocumentType) and any unset
        /// field hold, so an unassigned field reads as All rather than as a concrete document kind.
        /// </summary>
        [Description("Все")]
        All,
        /// <summary>
        /// Implicit numbering starts here. Act is 1 because All takes 0, and each following member
        /// without an explicit value is one more than the one before it. Reordering or inserting a
        /// member anywhere above PowerOfAttorney therefore shifts the integer of every implicitly
        /// numbered member after the change.
        /// </summary>
        [Description("Акт выполненных работ (неструктурированный)")]
        [EnumMember(Value = "ACT")]
        Act,
        [Description("Акт сдачи-приемки продукции")]
        [EnumMember(Value = "ACT_PROD")]
        ActProd,
        /// <summary>
        /// AcceptanceCertificate (3) and Act (1) are distinct values even though both codes begin
        /// with ACT. Codes must be compared whole, because a prefix test on ACT would also match
        /// ACTFNS, ACTADD, ACT_PROD, ACT_PREM, ACT_MH1, ACT_MH3, ACT_CONTRACT and the
        /// ACT_VZAIMOZACHETA codes.
        /// </summary>
        [Description("Акт выполненных работ (ФНС)")]
        [EnumMember(Value = "ACTFNS")]
        AcceptanceCertificate,
        /// <summary>
        /// AktSver (4) and ReconciliationReport (5) both describe reconciliation acts but carry
        /// unrelated codes, AKTSVER and VERIFICATION. The display text alone does not say which
        /// code a document will be written with.
        /// </summary>
        [Description("Акт сверки взаимных расчетов")]
        [EnumMember(Value = "AKTSVER")]
        AktSver,
        [Description("Акт сверки")]
        [EnumMember(Value = "VERIFICATION")]
        ReconciliationReport,
        [Description("Договор")]
        [EnumMember(Value = "AGREEMENT")]
        Agreement,
        [Description("Документ")]
        [EnumMember(Value = "DOCUMENT")]
        Document,
        [Description("Корректировочный счёт-фактура")]
        [EnumMember(Value = "CSF")]
        CorrectionInvoice,
        [Description("Прайс-лист")]
        [EnumMember(Value = "PRICAT")]
        PriceList,
        /// <summary>
        /// This code mixes upper and lower case. Codes are kept exactly as written, so an ordinal
        /// comparison against PRICAT_VALIDATION would not match. The shared PRICAT prefix also
        /// covers PriceList and PriceXml, so the full string is what tells them apart.
        /// </summary>
        [Description("Прайс-лист согласование")]
        [EnumMember(Value = "PRICAT_validation")]
        PriceListReconciliation,
        [Description("Приложение к акту о выполнении работ (оказании услуг)")]
        [EnumMember(Value = "ACTADD")]
        ActAdd,
        /// <summary>
        /// Bill (12), PlainBill (13) and BillUvhd (72) are three separate bill kinds. The
        /// unstructured one uses the code ACCOUNT rather than a BILL variant, so neither the
        /// identifier nor the code shares a common root across the three.
        /// </summary>
        [Description("Счет")]
        [EnumMember(Value = "BILL")]
        Bill,
        [Description("Счет (неструктурированный)")]
        [EnumMember(Value = "ACCOUNT")]
        PlainBill,
        /// <summary>
        /// Worked value: counting Act as 1 and adding one per member, Invoice is the fourteenth
        /// member after All, so (int)CustomDocumentType.Invoice is 14. Inserting one member above
        /// this line would make it 15, and a stored 14 would then decode to PlainBill.
        /// </summary>
        [Description("Счёт-фактура")]
        [EnumMember(Value = "SF")]
        Invoice,
        /// <summary>
        /// Torg12 (15) is written with the code WAYBILL. TN further down (69, code TN) is the
        /// unstructured counterpart and a separate value, so treating both as waybills means
        /// checking for both members.
        /// </summary>
        [Description("Товарная накладная")]
        [EnumMember(Value = "WAYBILL")]
        Torg12,
        /// <summary>
        /// NoticeDiscounts (16) owns the bare LEVEL code. LevelBonus and LevelFine near the end
        /// extend it as LEVEL_BONUS and LEVEL_FINE, so a prefix test on LEVEL would catch all
        /// three.
        /// </summary>
        [Description("Уведомление о расчете скидки")]
        [EnumMember(Value = "LEVEL")]
        NoticeDiscounts,
        [Description("Заявление об участнике ЭДО")]
        [EnumMember(Value = "INFSOOB")]
        Infsoob,
        [Description("Дополнительное соглашение")]
        [EnumMember(Value = "ADD_AGREEMENT")]
        AddAgreement,
        [Description("Договор автоматической оплаты счетов-фактур")]
        [EnumMember(Value = "DIRECT_DEBIT_CONTRACT")]
        DirectDebitContract,
        [Description("Поставка")]
        [EnumMember(Value = "FACT_DELIVERY")]
        Delivery,
        [Description("Реестр переданных денежных требований")]
        [EnumMember(Value = "FACT_REGISTRYUDT")]
        RegistryUdt,
        [Description("Реестр подтвержденных денежных требований")]
        [EnumMember(Value = "FACT_REGISTRYPDT")]
        RegistryPdt,
        /// <summary>
        /// Orders, Recadv and Desadv take the consecutive values 23, 24 and 25. Their display texts
        /// carry an EDI marker, and their codes are the identifiers in upper case.
        /// </summary>
        [Description("Заказ (EDI)")]
        [EnumMember(Value = "ORDERS")]
        Orders,
        [Description("Уведомление о приемке (EDI)")]
        [EnumMember(Value = "RECADV")]
        Recadv,
        [Description("Уведомление об отгрузке (EDI)")]
        [EnumMember(Value = "DESADV")]
        Desadv,
        /// <summary>
        /// This member and the four below it share the CREDIT_ prefix with CreditPaymentOrder,
        /// CreditMonitoringReport, CreditRegisterInvestment and CreditMonitoringDoc further down.
        /// Those members are not numerically adjacent to these, so a test for the whole family
        /// needs the codes or an explicit list, not a numeric range.
        /// </summary>
        [Description("Запрос на получение кредита/гарантии")]
        [EnumMember(Value = "CREDIT_REQUEST_FORM")]
        CreditRequest,
        [Description("Заявка/изменение на кредит, гарантию")]
        [EnumMember(Value = "CREDIT_APPLICATION")]
        CreditApplication,
        [Description("Ответ на требование")]
        [EnumMember(Value = "CREDIT_REQUEST_REPLY")]
        CreditRequestReply,
        [Description("Кредитно-обеспечительная документация")]
        [EnumMember(Value = "CREDIT_DOCUMENTATION")]
        CreditDocumentation,
        [Description("Кредитно-обеспечительная документация - подтверждение")]
        [EnumMember(Value = "CREDIT_DOCUMENTATION_CONF")]
        CreditDocumentationConf,
        [Description("Подтверждающий документ (ГОЗ)")]
        [EnumMember(Value = "POD_DOC")]
        ConfirmationDocument,
        [Description("Реестр платежей (инвест-проекты)")]
        [EnumMember(Value = "FEES_REGISTER_INVESTMENT")]
        FeesRegisterInvestment,
        /// <summary>
        /// The UPD members here (33 to 35) and the UCD members right after them (36 to 38) each
        /// come in three variants: the invoice function alone, the accompanying document alone, and
        /// both combined. Each combination is its own value, not a union of the other two. UpdSvrk,
        /// UpdSvzk, UcdSvisrk and UcdSviszk at 178 to 181 belong to the same families, so a test
        /// for every UPD or every UCD kind must include them as well.
        /// </summary>
        [Description("УПД. Счёт фактура")]
        [EnumMember(Value = "UPD_SF")]
        UpdInvoice,
        [Description("УПД. Документ об отгрузке товаров (выполнении работ), передаче имущественных прав (об оказании услуг)")]
        [EnumMember(Value = "UPD_DOP")]
        UpdInfo,
        [Description("УПД. Счет-фактура и документ об отгрузке товаров (выполнении работ), передаче имущественных прав (об оказании услуг)")]
        [EnumMember(Value = "UPD_SF_DOP")]
        UpdInvoiceInfo,
        [Description("УКД. Корректирующий счет-фактура")]
        [EnumMember(Value = "UCD_CSF")]
        UcdInvoice,
        [Description("УКД. Документ об изменении стоимости отгруженных товаров (выполненных работ, оказанных услуг), переданных имущественных прав")]
        [EnumMember(Value = "UCD_DIC")]
        UcdDic,
        [Description("УКД. Корректировочный счет-фактура и документ об изменении стоимости отгруженных товаров (выполненных работ, оказанных услуг), переданных имущественных прав")]
        [EnumMember(Value = "UCD_CSF_DIC")]
        UcdInvoiceDic,
        [Description("Запрос на оценку")]
        [EnumMember(Value = "SERVICE_APPLICATION")]
        ServiceRequest,
        [Description("Заявка на дофинансирование")]
        [EnumMember(Value = "PROPOSAL_FINANC")]
        AdditionalFinancingRequest,
        [Description("Заявка на отмену финансирования")]
        [EnumMember(Value = "PROPOSAL_FIN_CNCL")]
        CancelFinancingRequest,
        [Description("Документ о передаче товаров")]
        [EnumMember(Value = "TOVTORG")]
        GoodsDeliveryReport,
        [Description("Документ о передаче результатов работ")]
        [EnumMember(Value = "REZRU")]
        WorksDeliveryReport,
        [Description("Коммерческое предложение")]
        [EnumMember(Value = "SERVICE_KP")]
        ServiceKp,
        [Description("Задание на проведение оценки в целях залога")]
        [EnumMember(Value = "SERVICE_TASK")]
        ServiceTask,
        [Description("Договор оценки в целях залога")]
        [EnumMember(Value = "SERVICE_CONTRACT")]
        ServiceContract,
        [Description("Запрос дополнительных документов")]
        [EnumMember(Value = "SERVICE_DOC_REQUEST")]
        ServiceDocRequest,
        [Description("Платежное поручение")]
        [EnumMember(Value = "PAYMENT_ORDER")]
        PaymentOrder,
        [Description("Дополнительный документ")]
        [EnumMember(Value = "SERVICE_DOC_RESPONSE")]
        ServiceDocResponse,
        [Description("Проект отчета об оценке")]
        [EnumMember(Value = "SERVICE_PEPORT_PROJECT")]
        ServiceReportProject,
        [Description("Отчет об оценке")]
        [EnumMember(Value = "SERVICE_REPORT")]
        ServiceReport,
        /// <summary>
        /// The code prefix AGREEMENT_FPG matches this member and the four grant-related members
        /// further down (FPGDS, FPGO, FPGFO, FPGAO). The wider prefix AGREEMENT also matches
        /// AGREEMENT_RETC, AGREEMENT_FINLINE and the plain AGREEMENT code of Agreement (6).
        /// </summary>
        [Description("Договор гранта")]
        [EnumMember(Value = "AGREEMENT_FPG")]
        AgreementFpg,
        [Description("Отчет")]
        [EnumMember(Value = "REPORT")]
        Report,
        [Description("Спецификация")]
        [EnumMember(Value = "SPEC_DELIVERY_AGREEMENT")]
        DeliveryAgreement,
        [Description("Запрос на предоставление документов финмониторинга")]
        [EnumMember(Value = "COMPLIANCE_REQUEST_FORM")]
        FinancialMonitoringRequest,
        [Description("Документы по запросу финмониторинга")]
        [EnumMember(Value = "COMPLIANCE_REQUEST_REPLY")]
        FinancialMonitoringRequestReply,
        [Description("Дополнительное соглашение к договору гранта")]
        [EnumMember(Value = "AGREEMENT_FPGDS")]
        AgreementFpgDop,
        [Description("Отчет по договору гранта")]
        [EnumMember(Value = "AGREEMENT_FPGO")]
        AgreementFpgReport,
        [Description("Финансовый отчет по договору гранта")]
        [EnumMember(Value = "AGREEMENT_FPGFO")]
        AgreementFpgFinReport,
        [Description("Аналитический отчет по договору гранта")]
        [EnumMember(Value = "AGREEMENT_FPGAO")]
        AgreementFpgAReport,
        /// <summary>
        /// From here through NordavoBill, every code begins with a lower-case letter, unlike most
        /// codes above. The codes are stored with that casing and must be matched with it.
        /// </summary>
        [Description("Детализация внутризоновых соединений")]
        [EnumMember(Value = "nordavoDetailmobf")]
        NordavoDetailmobf,
        [Description("Детализация МГ/МН")]
        [EnumMember(Value = "nordavoDetailmgmnf")]
        NordavoDetailmgmnf,
        [Description("Детализация повременные соединения")]
        [EnumMember(Value = "nordavoDecoding")]
        NordavoDecoding,
        [Description("Детализация справочно-информационные")]
        [EnumMember(Value = "nordavoDetail009f")]
        NordavoDetail009f,
        [Description("Соглашение")]
        [EnumMember(Value = "sogl_volga")]
        SoglVolga,
        [Description("Счет на оплату")]
        [EnumMember(Value = "nordavoBill")]
        NordavoBill,
        [Description("Письмо")]
        [EnumMember(Value = "MAIL")]
        Mail,
        [Description("Уведомление")]
        [EnumMember(Value = "NOTIFICATION")]
        Notification,
        /// <summary>
        /// TN is 69: 204 lines after Act at three lines per member gives 68 steps from Act's 1.
        /// </summary>
        [Description("Товарная накладная (неструктурированная)")]
        [EnumMember(Value = "TN")]
        TN,
        [Description("Акт уничтожения документов")]
        [EnumMember(Value = "DELETION_ACT")]
        DeletionAct,
        /// <summary>
        /// JaltarioNote (71) is written as REFERENCE. JaltarioNoteAudit near the end (176, code
        /// REFERENCE_AUDIT) is a separate value, not a modifier of this one.
        /// </summary>
        [Description("Справка")]
        [EnumMember(Value = "REFERENCE")]
        JaltarioNote,
        [Description("\"Счет\" в формате УВХД")]
        [EnumMember(Value = "UVHD_BILL")]
        BillUvhd,
        /// <summary>
        /// The four GM codes that start here (GMANKT, GMPODTV, GMSOGL, GMPROJECT) take 74 to 77.
        /// GMMAIL for GlobalMarketMail is numbered 168, far from them, so a numeric range over this
        /// block leaves it out.
        /// </summary>
        [Description("Глобальные рынки - Заявления, уведомления, анкеты и правоустанавливающие документы")]
        [EnumMember(Value = "GMANKT")]
        GlobalMarketAct,
        [Description("Глобальные рынки - Подтверждения сделок и правоустанавливающие документы")]
        [EnumMember(Value = "GMPODTV")]
        GlobalMarketAgreement,
        [Description("Глобальные рынки - Соглашения и Доп. Соглашения")]
        [EnumMember(Value = "GMSOGL")]
        GlobalMarketDop,
        [Description("Глобальные рынки - Проект документа")]
        [EnumMember(Value = "GMPROJECT")]
        GlobalMarketProject,
        [Description("Распоряжение на перечисление кредита")]
        [EnumMember(Value = "CREDIT_PAYMENT_ORDER")]
        CreditPaymentOrder,
        [Description("Документ, подтверждающий целевое использование")]
        [EnumMember(Value = "TARGET_USE_CONFIRMATION_DOCUMENT")]
        TargetUse,
        [Description("Уведомления Банка")]
        [EnumMember(Value = "BANK_NOTIFICATION")]
        BankNotification,
        [Description("Требования Банка")]
        [EnumMember(Value = "BANK_REQUIREMENTS")]
        BankRequirements,
        [Description("Заявление на бизнес-карту")]
        [EnumMember(Value = "APPLICATION_BUSINESS_CARD")]
        ApplicationBusinessCard,
        [Description("Заявление на пакет услуг")]
        [EnumMember(Value = "APPLICATION_PACKAGE_SERVICES")]
        ApplicationPackageServices,
        [Description("Грантополучатели: Доп.соглашение на контроль и акцепт")]
        [EnumMember(Value = "GRANTEE_EXTRA_AGREEMENT")]
        AgreementControlAccept,
        [Description("Грантополучатели: Доп.соглашение об индивидуальных тарифах")]
        [EnumMember(Value = "GRANTEE_EXTRA_AGREEMENT_IND")]
        AgreementIndividTariffs,
        [Description("Грантополучатели: Доп.соглашение об индивидуальном порядке обслуживания.")]
        [EnumMember(Value = "GRANTEE_EXTRA_AGREEMENT_INVOICING")]
        AgreementIndividService,
        [Description("Cash Management. Заявление о присоединении/Уведомление")]
        [EnumMember(Value = "CASH_MANAGEMENT_OFFER")]
        CashManagementOffer,
        [Description("Cash Management. Договор/Дополнительное соглашение")]
        [EnumMember(Value = "CASH_MANAGEMENT_CONTRACT")]
        CashManagementContract,
        [Description("Документ по кассово-инкассаторским услугам")]
        [EnumMember(Value = "COLLECTION_CONTRACT")]
        CollectionContract,
        [Description("Спец счет для 44-ФЗ, 223-ФЗ")]
        [EnumMember(Value = "SPEC_ACCOUNT")]
        SpecAccount,
        [Description("Поручение на получение гарантии")]
        [EnumMember(Value = "ORDER_GUARANTEE")]
        OrderGuarantee,
        [Description("ИК. Квалификационный отбор")]
        [EnumMember(Value = "IK_QUALIFYING_SELECTION")]
        IkQualifyingSelection,
        [Description("Инжиниринговая компания. Мониторинг состояния деятельности")]
        [EnumMember(Value = "IK_MONITORING")]
        IkMonitoring,
        [Description("Инжиниринговая компания. Отчеты")]
        [EnumMember(Value = "IK_REPORTS")]
        IkReports,
        [Description("Банковское сопровождение. Инвест-проекты")]
        [EnumMember(Value = "BANKING_ACCOMPANIMENT_INVESTPROJECT")]
        BankingAccompaniment,
        [Description("Документы для россреестра")]
        [EnumMember(Value = "DOCUMENTS_ROSREESTR")]
        DocumentsForReestr,
        [Description("Типы документов по банковскому обслуживанию")]
        [EnumMember(Value = "BANKINGSERVICES_DOCUMENTS")]
        BankingServicesDocuments,
        [Description("Файл обмена - акт премии Тандер")]
        [EnumMember(Value = "ACT_PREM")]
        ActAwardTander,
        [Description("Согласование запросов Контрагента")]
        [EnumMember(Value = "ACCEPT_REAL_ESTATE_FINANCING")]
        AcceptRealEstateFinansing,
        [Description("Отчет по кредитному мониторингу")]
        [EnumMember(Value = "CREDIT_MONITORING_REPORT")]
        CreditMonitoringReport,
        [Description("Банковская гарантия")]
        [EnumMember(Value = "BANK_GUARANTEE")]
        BankGuarantee,
        [Description("Уточнение договора")]
        [EnumMember(Value = "CLARIFICATION")]
        Clarification,
        [Description("Документ на расторжение")]
        [EnumMember(Value = "TERMINATION")]
        Termination,
        [Description("Акт приема-передачи")]
        [EnumMember(Value = "ACCEPTANCE_REPORT")]
        AcceptanceReport,
        [Description("Реестр под кредит (инвест-проекты)")]
        [EnumMember(Value = "CREDIT_REGISTER_INVESTMENT")]
        CreditRegisterInvestment,
        [Description("Договор на самоинкассацию для бюджетополучателя")]
        [EnumMember(Value = "SELFCOLLECTION_AGREEMENT")]
        SelfcollectionAgreement,
        [Description("Заявка на самоинкассацию для бюджетополучателя")]
        [EnumMember(Value = "SELFCOLLECTION_APPLICATION_BUDGET")]
        SelfcollectionApplicationBudget,
        [Description("Уведомление о банковской гарантии")]
        [EnumMember(Value = "NOTIFICATION_BANK_GUARANTEE")]
        NotificationBankGuarantee,
        [Description("Оферта по генеральному соглашению")]
        [EnumMember(Value = "OFFER_BANK_GUARANTEE")]
        OfferBankGuarantee,
        [Description("Договор страхования (рассмотрение)")]
        [EnumMember(Value = "INSURANCE_CONTRACT_DRAFT")]
        InsuranceContractDraft,
        [Description("Договор страхования (сопровождение)")]
        [EnumMember(Value = "INSURANCE_CONTRACT_MAINTENANCE")]
        InsuranceContractMaintenance,
        [Description("Экспортный контракт")]
        [EnumMember(Value = "EXPORT_CONTRACT")]
        ExportContract,
        [Description("Документы по обеспечению")]
        [EnumMember(Value = "PROVISION_DOCS")]
        ProvisionDocs,
        [Description("Учредительные документы")]
        [EnumMember(Value = "CONSTITUENT_DOCUMENTS")]
        ConstituentDocuments,
        [Description("Документы для оценки рисков")]
        [EnumMember(Value = "DOCS_RISK_ASSESSMENT")]
        DocsRiskAssessment,
        [Description("Договор об оказании услуг")]
        [EnumMember(Value = "AGREEMENT_RETC")]
        AgreementRetc,
        /// <summary>
        /// Prirasxprin (116) and Prirasxsved (118) share a code prefix, and DivergenceAct (117)
        /// sits between them. Their numbers are therefore not contiguous for a range test.
        /// </summary>
        [Description("Документ о приемке материальных ценностей и (или) расхождениях, выявленных при их приемке")]
        [EnumMember(Value = "PRIRASXPRIN")]
        Prirasxprin,
        [Description("Акт расхождений (ТОРГ-2)")]
        [EnumMember(Value = "DIVERGENCE_ACT")]
        DivergenceAct,
        [Description("Файл обмена - дополнительные сведения к документу о приемке материальных ценностей и (или) расхождениях, выявленных при их приемке")]
        [EnumMember(Value = "PRIRASXSVED")]
        Prirasxsved,
        [Description("Документ по кредитному мониторингу")]
        [EnumMember(Value = "CREDIT_MONITORING_DOC")]
        CreditMonitoringDoc,
        [Description("Уведомление от банка")]
        [EnumMember(Value = "TXB_NOTIFICATION")]
        TxbNotification,
        [Description("Зарплатный договор")]
        [EnumMember(Value = "COURIERZPD")]
        Courierzpd,
        [Description("Подтверждение объемов лома и отходов черных и цветных металлов")]
        [EnumMember(Value = "CONFIRMATION_METALS")]
        ConfirmationMetals,
        [Description("Привлечение средств")]
        [EnumMember(Value = "ATTRACTION_OF_MEANS")]
        AttractionOfMeans,
        [Description("Кассовые документы по кассово-инкассаторским услугам")]
        [EnumMember(Value = "CONVERSION_DOCUMENTS")]
        ConversionDocuments,
        [Description("Уведомление о наличии просроченной дебиторской задолженности")]
        [EnumMember(Value = "NOTICE_OVERDUE_DEBT")]
        NoticeOverdueDebt,
        [Description("Требование о погашении просроченной дебиторской задолженности")]
        [EnumMember(Value = "REQUIREMENT_OVERDUE_DEBT")]
        RequirementOverdueDebt,
        [Description("Претензия о погашении просроченной дебиторской задолженности")]
        [EnumMember(Value = "CLAIM_OVERDUE_DEBT")]
        ClaimOverdueDebt,
        [Description("Отчет о начисленной и списанной комиссии")]
        [EnumMember(Value = "COMISSION_REPORT")]
        ComissionReport,
        [Description("Уведомление о приостановлении объектов")]
        [EnumMember(Value = "FACILITY_NOTIFICATION")]
        FacilityNotification,
        [Description("Соглашение ИТ")]
        [EnumMember(Value = "INDIVIDUAL_TARIFFS_AGREEMENT")]
        IndividualTariffsAgreement,
        [Description("Дополнительное соглашение к Единому соглашению")]
        [EnumMember(Value = "ADD_INDIVIDUAL_TARIFFS_AGREEMENT")]
        AddIndividualTariffsAgreement,
        [Description("Заявка на доставку")]
        [EnumMember(Value = "DELIVERY_REQUEST")]
        DeliveryRequest,
        [Description("Урегулирование задолженности")]
        [EnumMember(Value = "DEBT_SETTLEMENT")]
        DebtSettlement,
        [Description("Поручение экспедитору")]
        [EnumMember(Value = "ORDER_FORWADER")]
        OrderForwader,
        [Description("Договор на оказание услуг по таможенному оформлению")]
        [EnumMember(Value = "CUSTOMS_ACT")]
        CustomsAct,
        [Description("Акт взаимозачета Тандер")]
        [EnumMember(Value = "AVZ_TANDER")]
        AvzTander,
        [Description("Транспортная накладная Республики Беларусь")]
        [EnumMember(Value = "BLRDLN")]
        Blrdln,
        [Description("Бизнес-карты (договорная документация)")]
        [EnumMember(Value = "BUSINESS_CARD")]
        BusinessCard,
        [Description("Бизнес-карты (прочие документы)")]
        [EnumMember(Value = "BUSINESS_CARD_OTHER")]
        BusinessCardOther,
        [Description("Договор эскроу")]
        [EnumMember(Value = "CONTRACT_ESCROW")]
        ContractEscrow,
        [Description("Акт о приеме-передаче товарно-материальных ценностей на хранение (МХ-1)")]
        [EnumMember(Value = "ACT_MH1")]
        ActMh1,
        [Description("Акт о возврате товарно-материальных ценностей, сданных на хранение (МХ-3)")]
        [EnumMember(Value = "ACT_MH3")]
        ActMh3,
        [Description("Проект договора")]
        [EnumMember(Value = "DRAFT_AGREEMENT")]
        DraftAgreement,
        [Description("Заказ")]
        [EnumMember(Value = "ORDER_REQUEST")]
        OrderRequest,
        [Description("Заявление 'Овердрафт за 1 день'")]
        [EnumMember(Value = "APPLICATION_OVERDRAFT")]
        ApplicationOverdraft,
        /// <summary>
        /// This code is mixed case, like Price_specification for PriceSpecification (158).
        /// DeliveryPriceSpecification itself is 146, so the two specification kinds lie twelve
        /// apart and are matched only by their exact strings.
        /// </summary>
        [Description("Спецификация цен поставки")]
        [EnumMember(Value = "Delivery_price_specification")]
        DeliveryPriceSpecification,
        [Description("Акт приемки товаров по количеству и качеству (акт расхождений) в РБ")]
        [EnumMember(Value = "BLRADF")]
        Blradf,
        [Description("Требование о полной/частичной уплате по гарантии")]
        [EnumMember(Value = "REQUIREMENT_GUARANTEE")]
        RequirementGuarantee,
        [Description("Уведомление о поступлении Требования о полной/частичной уплате по гарантии")]
        [EnumMember(Value = "NOTIFICATION_REQUIREMENT")]
        NotificationRequirement,
        [Description("Уведомление о решении по Требованию")]
        [EnumMember(Value = "NOTIFICATION_DECISION")]
        NotificationDecision,
        [Description("Отказ от прав требований по гарантии")]
        [EnumMember(Value = "REJECTION_GUARANTEE")]
        RejectionGuarantee,
        [Description("Уведомление о поступлении Отказа от прав требований по гарантии")]
        [EnumMember(Value = "NOTIFICATION_REJECTION")]
        NotificationRejection,
        [Description("Уведомление о решении об Отказе")]
        [EnumMember(Value = "NOTIFICATION_DECISION_REJECTION")]
        NotificationDecisionRejection,
        /// <summary>
        /// InformationRcp is the last implicitly numbered member and works out to 154, since there
        /// are 154 members from Act to here with Act counted as 1. The explicit 155 below continues
        /// the sequence with no gap. Adding a member above this line without renumbering would make
        /// InformationRcp 155 as well; C# accepts duplicate enum values without error, leaving two
        /// names on one number.
        /// </summary>
        [Description("Информация о торгово-сервисных точках")]
        [EnumMember(Value = "INFORMATION_RCP")]
        InformationRcp,
        /// <summary>
        /// From here on, every member carries an explicit value that rises by one per member. These
        /// numbers stay fixed whatever changes above, and a member appended after PriceCatalog
        /// without a value would take 186.
        /// </summary>
        [Description("Доверенность")]
        [EnumMember(Value = "POWER_OF_ATTORNEY")]
        PowerOfAttorney = 155,
        [Description("Заявление для Росреестра")]
        [EnumMember(Value = "APPLICATION_ROSREESTR")]
        ApplicationRosreestr = 156,
        [Description("Документы по услуге электронной регистрации")]
        [EnumMember(Value = "ELECTRONIC_REG_ROSREESTR")]
        ElectronicRegRosreestr = 157,
        [Description("Ценовая спецификация")]
        [EnumMember(Value = "Price_specification")]
        PriceSpecification = 158,
        [Description("Банковское сопровождение Контрактов")]
        [EnumMember(Value = "ACCOMPANIMENT_CONTRACT")]
        AccompanimentContract = 159,
        [Description("Банковское сопровождение Контрактов (прочие документы)")]
        [EnumMember(Value = "ACCOMPANIMENT_CONTRACT_OTHER")]
        AccompanimentContractOther = 160,
        [Description("Акт выполненных работ по контракту")]
        [EnumMember(Value = "ACT_CONTRACT")]
        ActContract = 161,
        [Description("Акт взаимозачета")]
        [EnumMember(Value = "ACT_VZAIMOZACHETA")]
        OffsettingAct = 162,
        [Description("Двусторонний акт взаимозачёта (X5)")]
        [EnumMember(Value = "ACT_VZAIMOZACHETA_2_X5")]
        TwoSidedOffsettingActX5 = 163,
        [Description("Договор/доп.соглашение КИО Финансовые институты")]
        [EnumMember(Value = "AGREEMENT_FINLINE")]
        AgreementFinLine = 164,
        [Description("Акт о выявленных недостатках")]
        [EnumMember(Value = "DEF_ACT")]
        DefAct = 165,
        [Description("График поставок на РЦ")]
        [EnumMember(Value = "DELFOR_RC")]
        DelForRc = 166,
        [Description("Документ по коммунальным услугам")]
        [EnumMember(Value = "DOC_KOMMUN")]
        DocKommun = 167,
        [Description("Глобальные рынки - Письмо")]
        [EnumMember(Value = "GMMAIL")]
        GlobalMarketMail = 168,
        [Description("Заявка на грант")]
        [EnumMember(Value = "GRANT_APPLICATION")]
        GrantApplication = 169,
        [Description("Уведомление о расчете суммы премии (вознаграждения)")]
        [EnumMember(Value = "LEVEL_BONUS")]
        LevelBonus = 170,
        [Description("Уведомление о расчете штрафа")]
        [EnumMember(Value = "LEVEL_FINE")]
        LevelFine = 171,
        [Description("Условия поставки")]
        [EnumMember(Value = "LOGSET")]
        LogSet = 172,
        [Description("Односторонний акт взаимозачёта (X5)")]
        [EnumMember(Value = "OVZ_FROM_X5")]
        OneSideOffsettingActX5 = 173,
        [Description("Платежное требование")]
        [EnumMember(Value = "PAYMENT_REQUEST")]
        PaymentRequest = 174,
        /// <summary>
        /// PriceXml (175) is the structured price list. It shares the PRICAT prefix with PriceList
        /// (9) and PriceListReconciliation (10), and PriceCatalog (185) uses a different stem
        /// again.
        /// </summary>
        [Description("Прайс-лист (структурированный)")]
        [EnumMember(Value = "PRICAT_XML")]
        PriceXml = 175,
        [Description("Аудиторская справка")]
        [EnumMember(Value = "REFERENCE_AUDIT")]
        JaltarioNoteAudit = 176,
        /// <summary>
        /// InvoiceRA (177) has the code SF_RA, which begins with Invoice's code SF. A prefix test
        /// on SF would catch both, while UPD_SF and UCD_CSF would still need their own checks.
        /// </summary>
        [Description("Счет-фактура Республики Армения")]
        [EnumMember(Value = "SF_RA")]
        InvoiceRA = 177,
        /// <summary>
        /// These four commission-agent variants fill 178 to 181 with the UCD pair first, the
        /// reverse of the UPD-then-UCD order used at 33 to 38.
        /// </summary>
        [Description("УКД. Документ, включающий в себя сведения о согласии (факте уведомления) на изменение стоимости товаров комитента (принципала), ранее реализованных покупателю комиссионером (агентом, действующим от собственного имени)")]
        [EnumMember(Value = "UCD_SVISRK")]
        UcdSvisrk = 178,
        [Description("УКД. Документ, включающий в себя сведения о согласии (факте уведомления) на изменение стоимости товаров, ранее приобретенных для комитента (принципала) комиссионером (агентом, действующим от собственного имени)")]
        [EnumMember(Value = "UCD_SVISZK")]
        UcdSviszk = 179,
        [Description("УПД. Документ, включающий в себя сведения о факте реализации комиссионером (агентом, действующим от собственного имени), товаров комитента")]
        [EnumMember(Value = "UPD_SVRK")]
        UpdSvrk = 180,
        [Description("УПД. Документ, включающий в себя сведения о факте закупки комиссионером агентом, действующим от собственного имени) товаров для комитента (принципала)")]
        [EnumMember(Value = "UPD_SVZK")]
        UpdSvzk = 181,
        [Description("Заявление о зачете")]
        [EnumMember(Value = "ZAYAVLENIE_O_ZACHETE")]
        StatementStandings = 182,
        /// <summary>
        /// OnDoveksp (183) is the structured power of attorney. It is separate from PowerOfAttorney
        /// (155), and its code, ON_DOVEKSP, shares no wording with POWER_OF_ATTORNEY.
        /// </summary>
        [Description("Доверенность (структурированный)")]
        [EnumMember(Value = "ON_DOVEKSP")]
        OnDoveksp = 183,
        [Description("Прайс-лист (Тандер)")]
        [EnumMember(Value = "PRICE_CATALOG_TANDER")]
        PriceCatalogTander = 184,
        /// <summary>
        /// PriceCatalog holds the highest value, 185, so the defined range is 0 to 185, with every
        /// number in it named exactly once. Enum.IsDefined returns true for any int in that range
        /// and false outside it.
        /// </summary>
        [Description("Каталог цен")]
        [EnumMember(Value = "PRICE_CATALOG")]
        PriceCatalog = 185,
    }
}
