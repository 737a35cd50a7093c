/*
 * Checks the CustomDocumentType enum by reflection. Every member except All must carry a non-empty
 * Description and an EnumMember exchange code, and codes and numeric values must each be distinct.
 * A set of fixed values and codes must also stay as they are, including the unbroken run of values
 * from PowerOfAttorney to the last member.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Connector.Common.Core;
using Xunit;

namespace Connector.Tests
{
    public class CatalogueTests
    {
        /// <summary>
        /// Public static fields of an enum are its members; the tests take them as coming in
        /// declaration order.
        /// </summary>
        private static readonly FieldInfo[] Kinds = typeof(CustomDocumentType).GetFields(BindingFlags.Public | BindingFlags.Static);

        private static string Code(FieldInfo kind) => kind.GetCustomAttribute<EnumMemberAttribute>()?.Value;

        [Fact]
        public void EveryKind_HasATitleAndAnExchangeCode_AndCodesAndValuesAreUnique()
        {
            foreach (var kind in Kinds.Where(k => k.Name != nameof(CustomDocumentType.All)))
            {
                Assert.False(string.IsNullOrEmpty(kind.GetCustomAttribute<DescriptionAttribute>()?.Description), kind.Name);
                Assert.False(string.IsNullOrEmpty(Code(kind)), kind.Name);
            }
            // Nulls are dropped before counting, so the distinct codes must number one less than
            // the members: only All may lack a code, and no two others may share one. For example,
            // 40 members need 39 distinct codes.
            Assert.Equal(Kinds.Length - 1, Kinds.Select(Code).Where(c => c != null).Distinct().Count());
            // Unlike the checks above, this one includes All, so its value must also differ from
            // every other member's.
            Assert.Equal(Kinds.Length, Kinds.Select(k => (int)k.GetValue(null)).Distinct().Count());
        }

        [Fact]
        public void Values_AreAsTheCommentsFixThem()
        {
            Assert.Equal(default(CustomDocumentType), CustomDocumentType.All);
            // Kinds[0] is taken to be All, which holds only while All is declared first.
            Assert.Null(Code(Kinds[0]));
            Assert.Equal(1, (int)CustomDocumentType.Act);
            Assert.Equal(2, (int)CustomDocumentType.ActProd);
            Assert.Equal(154, (int)CustomDocumentType.InformationRcp);
            // From PowerOfAttorney (155) on, each value is one above the one declared before it.
            int first = Kinds.ToList().FindIndex(k => k.Name == nameof(CustomDocumentType.PowerOfAttorney));
            // For example, if PowerOfAttorney is at index 150, the member at index 152 must equal
            // 157.
            for (int i = first; i < Kinds.Length; i++)
                Assert.Equal(155 + i - first, (int)Kinds[i].GetValue(null));
            Assert.Equal(185, (int)CustomDocumentType.PriceCatalog);
            Assert.Equal("PRICAT_validation", Code(typeof(CustomDocumentType).GetField(nameof(CustomDocumentType.PriceListReconciliation))));
            Assert.Equal("sogl_volga", Code(typeof(CustomDocumentType).GetField(nameof(CustomDocumentType.SoglVolga))));
        }
    }
}
