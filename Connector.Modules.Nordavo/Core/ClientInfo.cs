/*
 * One buyer row read from a spreadsheet: INN, KPP, name, contract and its spreadsheet row number.
 */
namespace Connector.Modules.Nordavo.Core
{
    public class ClientInfo
    {
        public string Contract { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string Name { get; set; }
        public int Number { get; set; }
    }
}
