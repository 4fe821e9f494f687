/*
 * Walks up from the test binaries to the folder holding GARNOMEX.sln, gathers every literal
 * resource key the sources under src look up, and checks each against the sys:String entries of
 * one language dictionary. The theory runs once per language, so each dictionary fails on its own
 * and names all its missing keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace GARNOMEX.Tests
{
    /// <summary>
    /// Every string the program looks up with FindResource("…") in src/**/*.cs or {DynamicResource …} in
    /// src/**/*.xaml throws when its key is missing, so each key must be a sys:String in both language
    /// dictionaries that App.xaml merges.
    /// </summary>
    public class ResourceKeyTests
    {
        const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        const string SystemNamespace = "clr-namespace:System;assembly=mscorlib";

        static string SrcFolder()
        {
            DirectoryInfo folder = new DirectoryInfo(AppContext.BaseDirectory);
            // Climbs one parent at a time; if no ancestor holds the solution file, the loop ends
            // with null at the filesystem root and the assert reports it.
            while (folder != null && !File.Exists(Path.Combine(folder.FullName, "GARNOMEX.sln")))
            {
                folder = folder.Parent;
            }
            Assert.True(folder != null, "no folder above " + AppContext.BaseDirectory + " holds GARNOMEX.sln");
            return Path.Combine(folder.FullName, "src");
        }

        static SortedSet<string> KeysUsed(string src)
        {
            // Ordinal sorted set drops keys repeated across files and keeps the failure list in a
            // stable order.
            SortedSet<string> keys = new SortedSet<string>(StringComparer.Ordinal);
            // Only a quoted literal argument matches, so FindResource("Title") gives Title, while
            // a key built from a variable is never checked.
            Regex findResource = new Regex(@"FindResource\(\s*""([^""]+)""\s*\)");
            Regex dynamicResource = new Regex(@"\{DynamicResource\s+([^\s}]+)\s*\}");
            foreach (string file in Directory.EnumerateFiles(src, "*.cs", SearchOption.AllDirectories))
            {
                keys.UnionWith(findResource.Matches(File.ReadAllText(file)).Select(m => m.Groups[1].Value));
            }
            foreach (string file in Directory.EnumerateFiles(src, "*.xaml", SearchOption.AllDirectories))
            {
                keys.UnionWith(dynamicResource.Matches(File.ReadAllText(file)).Select(m => m.Groups[1].Value));
            }
            return keys;
        }

        static HashSet<string> StringKeys(string dictionaryPath)
        {
            XDocument dictionary = XDocument.Load(dictionaryPath);
            // Only direct children of the root typed as mscorlib String count; an entry of another
            // type with the same x:Key is reported missing.
            return new HashSet<string>(dictionary.Root.Elements(XName.Get("String", SystemNamespace))
                .Select(e => (string)e.Attribute(XName.Get("Key", XamlNamespace))), StringComparer.Ordinal);
        }

        [Theory]
        [InlineData("zh-CN")]
        [InlineData("en-US")]
        public void EveryKeyTheCodeLooksUp_IsAStringInTheDictionary(string language)
        {
            string src = SrcFolder();
            SortedSet<string> used = KeysUsed(src);
            HashSet<string> defined = StringKeys(Path.Combine(src, "Language", "StringResource." + language + ".xaml"));

            List<string> missing = used.Where(key => !defined.Contains(key)).ToList();

            // Without this, a wrong src path or broken regex would leave both sets empty and pass.
            Assert.NotEmpty(used);
            Assert.True(missing.Count == 0, "StringResource." + language + ".xaml lacks " + string.Join(", ", missing));
        }
    }
}
