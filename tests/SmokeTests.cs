using Xunit;

public class SmokeTests : GameTest
{
	[Fact]
	public void PassLineWinsOnSeven()
	{
		ToTable();
		Drag("Chip10", "Pass Line");
		Roll(3, 4);
		Assert.Equal(510, DataHandler.getFunds());
	}
}
