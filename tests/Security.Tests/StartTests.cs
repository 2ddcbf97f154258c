using System.Windows.Forms;
using Configuration;
using Xunit;

namespace Security.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsLicenceMessageAndLeavesEveryFunctionDisabled()
		{
			using (MainForm form = FormDriver.Start())
			{
				Assert.Contains("Free license: ", FormDriver.Messages[0]);
				Assert.Contains("All program functions have been deactivated", FormDriver.Messages[0]);
				Assert.Equal("Security: Untitled.gbseqn", form.Text);
				foreach (string name in new[] { "fileToolStripMenuItem", "toolsToolStripMenuItem" })
				{
					Assert.False(FormDriver.Get<ToolStripMenuItem>(form, name).Enabled);
				}
				foreach (string name in new[] { "groupBoxInput", "groupBoxOutput", "groupBoxPreview" })
				{
					Assert.False(FormDriver.Get<GroupBox>(form, name).Enabled);
				}
			}
		}
	}
}
