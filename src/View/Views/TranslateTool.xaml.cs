/*
 * Collects the string entries of the application's merged dictionaries whose source path contains
 * "StringResource.", lists them sorted by key in an editable grid, and saves them as a XAML
 * ResourceDictionary file. The constructor fills the list once, and saving writes from that same
 * list without reloading any dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using Microsoft.Win32;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Übersetzungswerkzeug (intern, TranslationAction nach dem Passwort): listet die Texte der eingestellten Sprache
    /// aus deren Wörterbüchern (Resources\StringResource.&lt;Kürzel&gt;.xaml und das der Firma) mit Schlüssel und Text,
    /// die Texte sind editierbar, "Speichern" schreibt sie als Wörterbuch in derselben Form in eine Datei.
    /// </summary>
    public partial class TranslateTool : Window
    {
        private readonly List<TranslationLanguage> texte = new List<TranslationLanguage>();

        public TranslateTool()
        {
            InitializeComponent();
            // Dictionaries without a Source, and entries whose value is not a string, are left
            // out.
            foreach (ResourceDictionary dict in Application.Current.Resources.MergedDictionaries)
            {
                if (dict.Source != null && dict.Source.OriginalString.Contains("StringResource."))
                {
                    foreach (object key in dict.Keys)
                    {
                        if (dict[key] is string text)
                            texte.Add(new TranslationLanguage { XKey = key.ToString(), XUid = "", UeText = text });
                    }
                }
            }
            // The grid gets a sorted copy of the list, and the saved file uses the same key order.
            dgTexte.ItemsSource = texte.OrderBy(t => t.XKey).ToList();
        }

        private void Speichern_Click(object sender, RoutedEventArgs e)
        {
            // Commits a cell edit still open, so the text typed last is part of the save.
            dgTexte.CommitEdit();
            SaveFileDialog dialog = new SaveFileDialog
            {
                FileName = "StringResource." + MainWindow.mainViewModel.SelectedSprache.SprachenKuerzel + ".xaml",
                Filter = "XAML (*.xaml)|*.xaml"
            };
            // ShowDialog returns a nullable bool; on cancel nothing is written.
            if (dialog.ShowDialog() == true)
            {
                XNamespace p = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
                XNamespace sys = "clr-namespace:System;assembly=mscorlib";
                // Each entry becomes a sys:String element with its x:Key, the form a merged
                // dictionary can load.
                new XElement(p + "ResourceDictionary",
                    new XAttribute(XNamespace.Xmlns + "x", x),
                    new XAttribute(XNamespace.Xmlns + "sys", sys),
                    texte.OrderBy(t => t.XKey).Select(t => new XElement(sys + "String", new XAttribute(x + "Key", t.XKey), t.UeText)))
                    .Save(dialog.FileName);
            }
        }

        private void Schliessen_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
