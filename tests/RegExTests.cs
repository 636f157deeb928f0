using REEng;
using Xunit;

namespace Tests
{
	public class RegExTests
	{
		[Fact]
		public void MatchReportsIndexLengthAndValueIgnoringCaseByDefault()
		{
			AMRegEx re = new AMRegEx { Expression = @"b+(\d)" };
			Assert.True(re.Match("aaBb7c"));
			Assert.Equal(2, re.MatchedIndex());
			Assert.Equal(3, re.MatchedLength());
			Assert.Equal("Bb7", re.MatchedValue());

			re.IgnoreCase = false;
			Assert.False(re.Match("aaBB7c"));
			Assert.Equal("", re.MatchedValue());
		}

		[Fact]
		public void ReplaceHonoursCountAndStart()
		{
			AMRegEx re = new AMRegEx { Expression = "o" };
			Assert.Equal("fox bxo boo", re.Replace("foo boo boo", "x", 2, 2));
			Assert.Equal("f b b", re.Replace("foo boo boo", null, -1, 0));
		}

		[Fact]
		public void BadPatternSetsErrorAndClearsTheEngine()
		{
			AMRegEx re = new AMRegEx();
			Assert.False(re.Match("abc"));
			Assert.Equal(-1, re.MatchedIndex());

			re.Expression = "a(b";
			Assert.Equal(100, re.ErrorNumber);
			Assert.True(char.IsUpper(re.ErrorText[0]));
			Assert.Equal(string.Empty, re.Replace("ab", "x", -1, 0));

			re.Expression = "b";
			Assert.Equal(0, re.ErrorNumber);
			Assert.Equal("", re.ErrorText);
			re.Expression = "(";
			Assert.False(re.Match("abc"));
			Assert.Equal(100, re.ErrorNumber);
			re.Expression = "b";
			re.Expression = "";
			Assert.False(re.Match("abc"));
		}
	}
}
