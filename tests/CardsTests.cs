/*
 * Tests TemplateLoader in an empty temporary working directory. With no plugins folder its Cards
 * is null, and once CardPlugin.dll is copied into plugins it yields exactly one card. A
 * non-assembly .dll beside it must raise one Error message box without losing that card.
 */
using System;
using System.IO;
using Cards;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The current directory is shared by the whole process, so tests that change it go in this
    /// collection with parallel runs turned off.
    /// </summary>
    [CollectionDefinition("WorkingDirectory", DisableParallelization = true)]
    public class WorkingDirectoryCollection
    {
    }

    [Collection("WorkingDirectory")]
    public class CardsTests
    {
        [Fact]
        public void TemplateLoaderCreatesTheCardsOfThePluginsFolder()
        {
            string plugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CardPlugin.dll");
            string previous = Environment.CurrentDirectory;
            // TemplateLoader is expected to look for plugins relative to the current directory,
            // hence the switch to a fresh folder.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            try
            {
                Assert.Null(new TemplateLoader().Cards);
                File.Copy(plugin, Path.Combine(Directory.CreateDirectory("plugins").FullName, "CardPlugin.dll"));
                ICard card = Assert.Single(new TemplateLoader().Cards);
                Assert.Equal(("Plain member card", CardType.MemberCard), (card.CardDisplayName, card.CardType));

                // A file that is no assembly shows the message, and the plug-in's card still loads.
                File.WriteAllText(Path.Combine("plugins", "Notes.dll"), "not an assembly");
                TemplateLoader loader = null;
                Assert.Equal(new[] { "Error" }, UserControlsTests.CloseMessageBoxes(() => loader = new TemplateLoader()));
                Assert.Single(loader.Cards);
            }
            finally
            {
                // Restored in finally, so a failed assertion does not leave later tests in the
                // temporary folder.
                Environment.CurrentDirectory = previous;
            }
        }
    }
}
