/*
 * Unit tests that call the program's classes in process: CSV parsing, translation, card
 * initialization and configuration copying, sequences and tasks, card and category ids and
 * membership, and the save and load round trip of the user configuration. The classes marked
 * Collection("App") share one AppFixture, so xUnit runs them one after another. Their constructors
 * call Reset, which returns the App with its default data, so each test starts from the same cards
 * and categories. Services are fetched through Injector.Resolve.
 */
using System.Linq;
using Xunit;

public class CSVReaderTests
{
    [Fact]
    public void ReadsQuotedCommasShortRowsAndColoursAndSkipsBlankRows()
    {
        // The header line ends in CRLF and the rows in LF. The quoted field keeps its comma,
        // "FF0000" gains a leading "#", the blank line is skipped, and the short row "2,c" still
        // yields a symbol.
        var symbols = CSVReader.ReadStr<Symbol>("Id,Name,Color1,Color2\r\n1,\"a, b\",FF0000,#00FF00\n\n2,c\n");

        Assert.Equal(2, symbols.Count);
        Assert.Equal("a, b", symbols[0].Name);
        Assert.Equal("#FF0000", symbols[0].Color1);
        Assert.Equal("#00FF00", symbols[0].Color2);
        Assert.Equal("c", symbols[1].Name);
        // A column missing from a short row becomes an empty string.
        Assert.Equal("", symbols[1].Color1);
    }
}

[Collection("App")]
public class LocalizationServiceTests
{
    readonly AppFixture _fixture;

    public LocalizationServiceTests(AppFixture fixture)
    {
        _fixture = fixture;
    }

    [Fact]
    public void AnUnknownKeyIsShownInAngleBrackets()
    {
        // No Reset is needed: an unknown key comes back wrapped in angle brackets.
        Assert.Equal("<no_such_key>", Injector.Resolve<LocalizationService>().Translate("no_such_key"));
    }

    [Fact]
    public void ChangingLanguageTranslatesOnlyNamesTheUserDidNotEdit()
    {
        // Category 1's name is edited, so the language change must leave it alone while it
        // translates the untouched category 2 and card 3.
        App app = _fixture.Reset();
        LocalizationService localization = Injector.Resolve<LocalizationService>();
        app.GetCategoryById("1").Name = "Moje";

        localization.ChangeLanguage(Language.EN);
        try
        {
            Assert.Equal("Moje", app.GetCategoryById("1").Name);
            Assert.Equal("Food", app.GetCategoryById("2").Name);
            Assert.Equal("apple", app.GetSymbolById("3").Name);
        }
        finally
        {
            // The language is set back in finally so that later tests sharing the App still see SK
            // even if an assertion fails. The check after it shows that going back also translates
            // the names again.
            localization.ChangeLanguage(Language.SK);
        }
        Assert.Equal("jablko", app.GetSymbolById("3").Name);
    }
}

[Collection("App")]
public class SymbolTests
{
    public SymbolTests(AppFixture fixture)
    {
        fixture.Reset();
    }

    [Fact]
    public void InitSplitsTheCategoryOffTheIdAndFillsOnlyAnEmptyName()
    {
        // "12_3" splits at the underscore: Init returns "3" and leaves Id "12". Sound comes from
        // Sound_SK, CategoryId is cleared, and the empty Name is filled from Locale without its
        // "sym_" prefix, giving "ja". The id "13" has no underscore, so Init returns "" and the
        // given Name stays.
        Symbol symbol = new Symbol { Id = "12_3", Locale = "sym_ja", Sound_SK = "pes", CategoryId = "9" };
        Symbol named = new Symbol { Id = "13", Locale = "sym_ja", Name = "Moje" };

        Assert.Equal("3", symbol.Init());
        Assert.Equal("", named.Init());
        Assert.Equal("12", symbol.Id);
        Assert.Equal("pes", symbol.Sound);
        Assert.Equal("", symbol.CategoryId);
        Assert.Equal("ja", symbol.Name);
        Assert.Equal("Moje", named.Name);
    }

    [Fact]
    public void AConfigurationReadFromOneCardIsWrittenOntoAnother()
    {
        Symbol symbol = new Symbol { CategoryId = "2", Name = "Moje", Color1 = "#000000", Sound_SK = "pes", IsCustom = true };
        Symbol copy = new Symbol();

        // The configuration string from one card, written onto an empty Symbol, carries over Name,
        // Sound and IsCustom.
        copy.OverwriteConfiguration(symbol.GetConfiguration());

        Assert.Equal("Moje", copy.Name);
        Assert.Equal("pes", copy.Sound);
        Assert.True(copy.IsCustom);
    }
}

[Collection("App")]
public class SequenceAndTaskModelTests
{
    readonly App _app;

    public SequenceAndTaskModelTests(AppFixture fixture)
    {
        _app = fixture.Reset();
    }

    [Fact]
    public void SequencesKeepTheirAndMarksAndListNewestFirst()
    {
        // Ids are comma-separated and "|and" marks a card that has an "and" after it. The second
        // sequence gets the next id, and GetSequences(true) lists the newer one first.
        int first = SequenceModel.AddSequence("1|and,3", "");
        int second = SequenceModel.AddSequence("4", "");

        SequenceSymbol[] symbols = SequenceModel.getSequenceSymbols(first);
        Assert.Equal(first + 1, second);
        Assert.Equal(new[] { "1", "3" }, symbols.Select(s => s.Id));
        Assert.True(symbols[0].hasAnd);
        Assert.False(symbols[1].hasAnd);
        Assert.Equal(new[] { second, first }, SequenceModel.GetSequences(true).Select(s => s.id));
    }

    [Fact]
    public void ATickIsStoredOnItsStepOnly()
    {
        // A tick is stored as "|check" on that step's id, so "1,2,3" becomes "1,2|check,3" while
        // the other steps stay unticked. A sequence added next gets the next id.
        int id = TaskModel.AddSequence("1,2,3", "");
        TaskModel task = TaskModel.GetSequence(id);
        TaskSymbol[] steps = TaskModel.getTaskSymbols(id);

        steps[1].isDone = true;
        task.StoreChecked(steps[1], 1);

        Assert.Equal("1,2|check,3", TaskModel.GetSequence(id).sequence);
        Assert.True(task.IsChecked(1));
        Assert.False(task.IsChecked(0));
        Assert.Equal(new[] { false, true, false }, TaskModel.getTaskSymbols(id).Select(s => s.isDone));
        Assert.Equal(id + 1, TaskModel.AddSequence("1", ""));
    }
}

[Collection("App")]
public class AppTests
{
    readonly App _app;

    public AppTests(AppFixture fixture)
    {
        _app = fixture.Reset();
    }

    [Fact]
    public void NewCardsAndCategoriesGetFreshIdsAndAreListedOnce()
    {
        // Adding the same Symbol twice still counts it once. The defaults hold six cards and three
        // categories, so the new ones get ids "7" and "4".
        Symbol symbol = new Symbol { Id = "-1" };
        Category category = new Category { Id = "-1" };

        _app.AddSymbol(symbol);
        _app.AddSymbol(symbol);
        _app.AddCategory(category);

        Assert.Equal("7", symbol.Id);
        Assert.Equal("4", category.Id);
        Assert.Equal(7, _app.GetSymbolsCount());
        Assert.Equal(4, _app.GetCategoriesCount());
    }

    [Fact]
    public void ACardInTwoCategoriesIsOneCardAndIsRemovedFromBoth()
    {
        // Card "4" belongs to categories 1 and 2 as one shared instance, the last card of both, so
        // RemoveSymbolById takes it out of both lists.
        Assert.Equal(new[] { "1", "2" }, _app.GetSymbolCategories("4"));
        Assert.Same(_app.GetSymbolById("4"), _app.GetCategoryById("1").GetSymbols().Last());
        Assert.Same(_app.GetSymbolById("4"), _app.GetCategoryById("2").GetSymbols().Last());

        _app.RemoveSymbolById("4");

        Assert.Null(_app.GetSymbolById("4"));
        Assert.Empty(_app.GetSymbolCategories("4"));
        Assert.DoesNotContain(_app.GetCategoryById("2").GetSymbols(), s => s.Id == "4");
    }
}

[Collection("App")]
public class ConfigurationServiceTests
{
    readonly App _app;
    readonly ConfigurationService _configuration = Injector.Resolve<ConfigurationService>();

    public ConfigurationServiceTests(AppFixture fixture)
    {
        _app = fixture.Reset();
    }

    [Fact]
    public void WhatIsSavedLoadsBackTheSame()
    {
        // Hiding category 2, renaming card 1 and adding a sequence change the configuration from
        // the defaults. The check after loading also needs saving again to give exactly the same
        // string, so saving and loading lose nothing.
        _app.GetCategoryById("2").SetSelected(false, false);
        _app.GetSymbolById("1").Name = "Moje";
        SequenceModel.AddSequence("1|and,2", "");
        _app.SaveConfig();
        string saved = _configuration.GetUserConfiguration();

        _configuration.LoadUserConfigurationOffline(saved);

        Assert.False(_app.GetCategoryById("2").IsSelected());
        Assert.Equal("Moje", _app.GetSymbolById("1").Name);
        Assert.Same(_app.GetSymbolById("4"), _app.GetCategoryById("2").GetSymbols().Last());
        Assert.Single(_app.Sequences);
        _app.SaveConfig();
        Assert.Equal(saved, _configuration.GetUserConfiguration());
    }

    [Fact]
    public void AConfigurationOfAnotherVersionLoadsTheDefaults()
    {
        _app.RemoveCategoryById("1");
        _app.SaveConfig();
        // Changing the Version value makes the saved configuration one of another version. Loading
        // it brings back category 1 from the defaults, and the next save writes Version "1" again.
        string old = _configuration.GetUserConfiguration().Replace("\"Version\":\"1\"", "\"Version\":\"0\"");

        _configuration.LoadUserConfigurationOffline(old);

        Assert.NotNull(_app.GetCategoryById("1"));
        Assert.Contains("\"Version\":\"1\"", _configuration.GetUserConfiguration());
    }
}
