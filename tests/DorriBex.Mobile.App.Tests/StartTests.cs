using Xunit;

namespace DorriBex.Mobile.App.Tests;

[Collection("App")]
public class StartTests(AppFixture app)
{
    [Fact]
    public void Started() => Assert.NotNull(app.Backend);
}
