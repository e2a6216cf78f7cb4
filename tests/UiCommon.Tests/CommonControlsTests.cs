using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Editors.TouchPanel.EditorControls;
using RENLEZA.Win.UI.TouchPanel.Controls;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace UiCommon.Tests
{
    // Common controls of the screens (group tree, text boxes, folder box, tab controls): what the user does with them
    // keeps working after the tree is rebuilt, the text is edited or a close is cancelled.
    public class CommonControlsTests
    {
        [Fact]
        public void GroupTreeFindsGroupsAgainAfterTheUserGroupIsRemoved()
        {
            var root = new DataPointGroup(1, "Drive");
            root.ChildGroups.Add(new DataPointGroup(2, "Motor"));
            using (var tree = new GroupTree())
            {
                tree.SetUserGroup(new DataPointGroup(-2, "My groups"));
                tree.RemoveUserGroup();
                tree.SetRoot(root, true);
                tree.SetRoot(root, true);

                tree.SelectNode(2);

                Assert.Equal(2, tree.CurrentGroup.GroupId);
            }
        }

        [Fact]
        public void InvalidContentIsShownInTheInvalidColourEachTime()
        {
            using (var box = new PanelTextBoxWithMru { InvalidContentColor = Color.Blue })
            {
                box.IsValid = false;
                box.IsValid = true;
                box.IsValid = false;

                Assert.Equal(Color.Blue, ((EnhancedTextEditor)box.ContentControl).Appearance.ForeColor);
            }
        }

        private class ClosingTab : CTUserControl
        {
            public bool CleanedUp;

            protected override void CleanUp()
            {
                base.CleanUp();
                CleanedUp = true;
            }
        }

        [Fact]
        public void ACancelledCloseLeavesTheTabWorking()
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(new TaldazaConfigurationManager(System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName()))).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new UserManagerPlugin());
            using (var container = builder.Build())
            {
                container.Resolve<ICTEnvironment>(); // the program's environment, which the tab wires itself to
                var tab = new ClosingTab();
                using (var form = new Form())
                {
                    form.Controls.Add(tab);
                    form.Show();
                    bool unsavedChanges = true;
                    form.Closing += (s, e) => e.Cancel = unsavedChanges;

                    form.Close();
                    Assert.False(tab.CleanedUp);

                    unsavedChanges = false;
                    form.Close();
                    Assert.True(tab.CleanedUp);
                }
            }
        }

        [Fact]
        public void ResetClearsAnInvalidFolder()
        {
            using (var editor = new FolderBrowserEditor { FolderMustExist = true })
            {
                var box = (PanelTextBox)editor.GetType().GetField("txtFolder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                box.EditorText = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
                Assert.False(editor.IsValid);

                box.TextEditor.PerformEditorButtonClick(box.TextEditor.ButtonsRight[1]);

                Assert.Equal(string.Empty, editor.FolderName);
                Assert.True(editor.IsValid);
            }
        }

        [Fact]
        public void InsertedTextLeavesTheCaretAfterIt()
        {
            using (var box = new PanelTextBox())
            {
                box.InsertText("12");
                box.InsertText("3");

                Assert.Equal("123", box.EditorText);
            }
        }
    }
}
