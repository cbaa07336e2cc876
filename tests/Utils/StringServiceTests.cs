using Utils.Core;
using Xunit;

namespace Tests.Utils;

public class StringServiceTests
{
    [Fact]
    public void AClientNameLongerThanItsTitleBlockLineKeepsItsFirstLetter()
    {
        // A word with no space to break at stays whole.
        Assert.Equal("Supercalifragilisticexpialidociousness", StringService.CreateMultiLine("Supercalifragilisticexpialidociousness", 26));
    }
}
