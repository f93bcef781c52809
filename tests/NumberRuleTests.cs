/*
 * Checks that the NumberRule attribute on a BaseViewModel property is reported through the model's
 * string indexer, keyed by property name.
 */
using LanbeFen.MainParamCtrls.Utils.SeldaVia;
using LanbeFen.MainParamCtrls.ViewModels;
using Xunit;

namespace LanbeFen.Tests
{
    public class NumberRuleTests
    {
        private class RuledModel : BaseViewModel
        {
            [NumberRule(1, 10)]
            public string Count { get; set; }
        }

        /// <summary>
        /// Both bounds are inclusive, while out-of-range, fractional and null text all give the
        /// same message.
        /// </summary>
        [Theory]
        [InlineData("1", null)]
        [InlineData("10", null)]
        [InlineData("0", "值必须在1~10范围")]
        [InlineData("11", "值必须在1~10范围")]
        [InlineData("2.5", "值必须在1~10范围")]
        [InlineData(null, "值必须在1~10范围")]
        public void IndexerGivesTheRuleMessageOutsideTheBounds(string count, string expected)
        {
            RuledModel model = new RuledModel() { Count = count };

            Assert.Equal(expected, model["Count"]);
        }
    }
}
