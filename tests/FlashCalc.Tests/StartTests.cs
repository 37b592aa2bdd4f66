/*
 * Opens the main window, checks its 32-pixel icon and its four top menus in order, and checks that
 * Close disposes it.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static FlashCalc.Tests.Helpers;

namespace FlashCalc.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowOpensWithIconAndMenusAndCloses()
		{
			FormMain F = Start();
			Assert.True(F.Visible);
			Assert.Equal(32, F.Icon.Width);
			Assert.Equal(new[] { "&File", "&Run", "&Option...", "&Help" }, F.Menu.MenuItems.Cast<MenuItem>().Select(M => M.Text).ToArray());
			F.Close();
			Assert.True(F.IsDisposed);
		}
	}
}
