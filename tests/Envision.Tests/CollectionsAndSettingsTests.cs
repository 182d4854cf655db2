/*
 * Checks the program's collections and settings objects only through their public members: each
 * test builds fresh objects, feeds them valid and invalid entries, and asserts the counts,
 * indexes, return codes and enumeration that follow. Rejected entries come back as null, false or
 * -1. Several tests start an enumeration, leave it at once, and then check that a full pass still
 * yields every entry. The last tests cover the defaults Settings.Reset restores, the reported
 * version, user dictionary sections, and the CSV that Zones writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Envision.Tests
{
    public class CollectionsAndSettingsTests
    {
        [Fact]
        public void LanguagesKeepOneEntryPerLanguage()
        {
            string folder = TestFolder.Create();
            File.WriteAllText(Path.Combine(folder, "words.txt"), "Envision");
            Languages languages = new Languages();

            // A new Languages already holds English at index 0, so adding English again returns
            // null, and after German is added the count is 2, not 3.
            Assert.Equal(OCREnum.RecognitionLanguage.English, languages.Item(0).RecognitionLanguage);
            Assert.NotNull(languages.Add(OCREnum.RecognitionLanguage.German, false));
            Assert.Null(languages.Add(OCREnum.RecognitionLanguage.English, false));
            Assert.Equal(2, languages.Count);
            // IndexOf finds an entry either by the enum value cast to int or by the description
            // string that OCRUtil gives for it.
            Assert.Equal(1, languages.IndexOf((int)OCREnum.RecognitionLanguage.German));
            Assert.Equal(0, languages.IndexOf(OCRUtil.GetInstance.GetDescription(OCREnum.RecognitionLanguage.English)));
            Assert.True(languages.IsDictionaryAvailable(OCREnum.RecognitionLanguage.Hungarian));
            Assert.False(languages.IsDictionaryAvailable(OCREnum.RecognitionLanguage.Latin));

            languages.UserDictionaryPath = Path.Combine(folder, "words.txt");
            // A path to a missing file is ignored, so the earlier path to words.txt stays set.
            languages.UserDictionaryPath = Path.Combine(folder, "missing.txt");
            Assert.Equal(Path.Combine(folder, "words.txt"), languages.UserDictionaryPath);

            foreach (Language language in languages) break;
            Assert.Equal(2, languages.Cast<Language>().Count());

            // Removing index 0 moves German to the front, and an index past the end (5 with one
            // entry left) gives false rather than an exception.
            Assert.True(languages.Remove(0));
            Assert.Equal(OCREnum.RecognitionLanguage.German, languages.Item(0).RecognitionLanguage);
            Assert.False(languages.Remove(5));
            languages.Clear();
            Assert.Equal(0, languages.Count);

            // A Languages built from an array holds only the given entries, with no default
            // English, so the count is 1.
            Languages french = new Languages(new[] { new Language(true, OCREnum.RecognitionLanguage.French) });
            Assert.Equal(OCREnum.RecognitionLanguage.French, french.Item(0).RecognitionLanguage);
            Assert.Equal(1, french.Count);
        }

        [Fact]
        public void DocInputsAndDocOutputsHoldOnlyUsableDocuments()
        {
            string folder = TestFolder.Create();
            string first = PdfFiles.Write(folder, "first.pdf", 1);
            string second = PdfFiles.Write(folder, "second.pdf", 1);
            DocInputs inputs = new DocInputs();
            DocOutputs outputs = new DocOutputs();

            DocInput a = inputs.AddDocInput(first, string.Empty, string.Empty);
            DocInput b = inputs.AddDocInput(second, "secret", string.Empty);
            // A path that does not exist gives null and is not added, which is why the count is 2.
            Assert.Null(inputs.AddDocInput(Path.Combine(folder, "missing.pdf"), string.Empty, string.Empty));
            Assert.Equal(2, inputs.Count());
            Assert.Equal(1, inputs.GetDocInputIndex(b));
            foreach (DocInput input in inputs) break;
            // Enumeration yields the inputs in the order they were added, and after a is removed,
            // b moves to index 0.
            Assert.Equal(new[] { a, b }, inputs.Cast<DocInput>());
            Assert.True(inputs.RemoveDocInputObject(a));
            Assert.Same(b, inputs.GetDocInputAt(0));

            DocOutput output = outputs.AddDocOutput(OCREnum.OutputType.PDF, Path.Combine(folder, "out.pdf"));
            // An output whose folder does not exist is refused, but the output file itself need
            // not exist yet, as the next two assertions show.
            Assert.Null(outputs.AddDocOutput(OCREnum.OutputType.PDF, Path.Combine(folder, "missing", "out.pdf")));
            Assert.True(output.doesDestinationFolderExist());
            Assert.False(output.doesDocumentExist());
            Assert.Equal(0, outputs.getDocOutputIndex(output));
            Assert.True(output.IsOutputTypePDF);
            // The DocOutput constructor takes the path first and the type second, the reverse of
            // AddDocOutput, and IsOutputTypePDF follows that type.
            Assert.False(new DocOutput(Path.Combine(folder, "out.txt"), OCREnum.OutputType.TXT).IsOutputTypePDF);
            Assert.True(outputs.RemoveDocOutputObject(output));
            Assert.Equal(0, outputs.Count());
        }

        [Fact]
        public void DocInputWritesItselfAsXml()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "in.pdf", 1);
            DocInput input = new DocInput(pdf, string.Empty, string.Empty);

            string xml = input.ToXMLString();
            string fragment = input.ToXMLFragmentString();

            // Both XML forms begin with a newline before the DOCINPUT element and are identical,
            // and a boolean attribute is written as "True", with a capital letter.
            Assert.StartsWith(Environment.NewLine + "<DOCINPUT", xml);
            Assert.Equal(xml, fragment);
            XElement element = XElement.Parse(xml);
            Assert.Equal(pdf, (string)element.Attribute("PATH"));
            Assert.Equal("True", (string)element.Attribute("DOESDOCUMENTEXIST"));
        }

        [Fact]
        public void SettingsResetRestoresTheDefaults()
        {
            Settings settings = new Settings();
            // Every value set here differs from its default, so each matching assertion after
            // Reset shows that the value was restored and not merely left alone.
            settings.SplitMode = OCREnum.SplitMode.None;
            settings.SplitPagesPerSection = 10;
            settings.MergeDocInputs = true;
            settings.ImageProcessing.Enabled = false;
            settings.PdfProcessing.Color = OCREnum.ConversionColor.Color;
            settings.RecognitionSettings.Accuracy = OCREnum.Accuracy.Accurate;
            settings.ImageOutputSettings.Merge = false;
            settings.PdfOutputSettings.OutputAsImageOnlyPdf = true;

            settings.Reset();

            Assert.Equal(OCREnum.SplitMode.Automatic, settings.SplitMode);
            // The page count per split section defaults to 64.
            Assert.Equal(64, settings.SplitPagesPerSection);
            Assert.False(settings.MergeDocInputs);
            Assert.True(settings.ImageProcessing.Enabled);
            Assert.Equal(OCREnum.ConversionColor.Monochrome, settings.ImageProcessing.Color);
            Assert.True(settings.PdfProcessing.Enabled);
            Assert.Equal(OCREnum.ConversionColor.Monochrome, settings.PdfProcessing.Color);
            Assert.Equal(OCREnum.DocumentType.ImageOnly, settings.PdfProcessing.DocumentType);
            Assert.False(settings.DocumentProcessing.Enabled);
            Assert.Equal(OCREnum.Accuracy.Fast, settings.RecognitionSettings.Accuracy);
            Assert.True(settings.ImageOutputSettings.Merge);
            Assert.Equal(OCREnum.ImageCompressionType.TIFF_CCITT_G4, settings.ImageOutputSettings.Compression);
            Assert.False(settings.PdfOutputSettings.OutputAsImageOnlyPdf);
            Assert.Equal(OCREnum.PdfEncryptionMode.None, settings.PdfOutputSettings.Security.EncryptionMode);
            Assert.True(settings.LogSettings.ProcessLogEnabled);
            Assert.Equal(OCREnum.LogFormat.TXT, settings.LogSettings.ProcessLogFormat);
        }

        [Fact]
        public void InfoReportsTheEnvisionVersion()
        {
            Assert.Equal("1.0.0.0", new Info().OCRVersion());
        }

        [Fact]
        public void UserDictionaryKeepsWordsOfItsSections()
        {
            OCRUserDictionarySection section = new OCRUserDictionarySection("Names of the products", new string[0]);
            // Section names are cut to 15 characters: "Names of the products" keeps "Names of the
            // pr".
            Assert.Equal("Names of the pr", section.SectionName);
            // AddSpellingWord returns the new word's index (0, then 1) and returns -1 for an empty
            // word, which is not stored.
            Assert.Equal(0, section.AddSpellingWord("Envision"));
            Assert.Equal(1, section.AddSpellingWord("Pelnemex"));
            Assert.Equal(-1, section.AddSpellingWord(string.Empty));
            // The duplicate check is case-sensitive, so "envision" does not match "Envision".
            Assert.True(section.checkForDuplicateWords("Envision"));
            Assert.False(section.checkForDuplicateWords("envision"));
            Assert.True(section.RemoveSpellingWord("Envision"));
            // A second removal of the same word gives false because the word is already gone.
            Assert.False(section.RemoveSpellingWord("Envision"));
            Assert.Equal(new[] { "Pelnemex" }, section.ToSpellingWordVector());
            foreach (string word in section) break;
            Assert.Equal(new[] { "Pelnemex" }, section.Cast<string>());

            OCRUserDictionary dictionary = new OCRUserDictionary();
            // AddUserDictionarySection returns the new section's index, or -1 for null.
            Assert.Equal(0, dictionary.AddUserDictionarySection(section));
            Assert.Equal(-1, dictionary.AddUserDictionarySection(null));
            foreach (OCRUserDictionarySection each in dictionary) break;
            // The dictionary holds the same section object that was passed in.
            Assert.Same(section, dictionary.Cast<OCRUserDictionarySection>().Single());

            Assert.True(section.RemoveSpellingWord("Pelnemex"));
            Assert.Empty(section.ToSpellingWordVector());
            Assert.True(dictionary.Remove(0));
            Assert.Equal(0, dictionary.Count());
        }

        [Fact]
        public void ZonesWriteOneCsvRecordPerZoneAndRemoveTheirLastZone()
        {
            string folder = TestFolder.Create();
            Zones zones = new Zones();
            // The name contains a comma, and the value contains CRLF and double quotes, so the CSV
            // has to quote and escape both.
            Zone zone = zones.AddZoneViaParamsReturnsZone("Total, net", "12,50\r\n\"EUR\"", 1, 10, 20, 300, 40, "TEXT");
            zone.ErrorStatus = OCREnum.ZoneErrorStatus.ZoneDataFound;
            ZoneDataSettings settings = new ZoneDataSettings();
            settings.Path = Path.Combine(folder, "zones.csv");
            settings.OutputFormat = OCREnum.ZoneOutputFormat.CSV;
            settings.CsvHeader = false;

            zones.CreateZoneDataFile(settings);

            string csv = File.ReadAllText(settings.Path);
            // With CsvHeader false, the file begins with the record itself: the name is quoted
            // because of its comma, and the page and the four coordinates 1,10,20,300,40 are
            // written bare.
            Assert.StartsWith("\"Total, net\",1,10,20,300,40,", csv);
            // The value 12,50 CRLF "EUR" is written as "12,50 CRLF ""EUR""": it is enclosed in
            // quotes, each inner quote is doubled, the CRLF stays inside the quotes, and the
            // record ends with CRLF.
            Assert.EndsWith(",\"12,50\r\n\"\"EUR\"\"\"\r\n", csv);
            foreach (Zone each in zones) break;
            Assert.Same(zone, zones.Cast<Zone>().Single());
            // Removing index 0 from a collection holding one zone leaves it empty.
            Assert.True(zones.Remove(0));
            Assert.Empty(zones.Cast<Zone>());
        }
    }
}
