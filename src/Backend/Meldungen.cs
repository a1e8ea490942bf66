/*
 * Holds one status message for the interface: up to three text parts, each a resource key or plain
 * text, plus a severity (wichtung) that picks an icon and can raise the selected Einwirkungen's
 * StatusLF. It also holds an optional button with its own caption, command and list of tooltip
 * lines. The translating getters split each part into a key and optional placeholder values. They
 * then look the key up either in the application's resources for the screen or in
 * DruckEditor.PrintLanguage for print, substitute the values, and join the parts with a newline or
 * a space. Constructors that chain to the parameterless one subscribe to
 * LanguageSwitcher.LanguageChanged, whose handler raises change notifications so bound views
 * re-read the translated text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using AnchorDesign.Actions;
using AnchorDesign.View.Lang;
using AnchorDesign.View.Views;
using Newtonsoft.Json.Linq;

namespace AnchorDesign.Backend
{
    /// <summary>
    /// Implements INotifyPropertyChanged only for language switches; the plain setters below raise
    /// no notification, so changing a value after binding does not refresh the view.
    /// </summary>
    public class Meldungen : System.ComponentModel.INotifyPropertyChanged
    {
        #region Variablen

        /// <summary>
        /// Severity of the message; Bild maps 0, 1, 5, 10, 20 and 30 to icons, and the text
        /// constructors raise StatusLF to this value.
        /// </summary>
        private int wichtung;
        /// <summary>
        /// Each part is a resource key, optionally with a placeholder value in one of the forms
        /// "Key::value", "Key:::", "Key[1]value[/1]" or "[2]value[/2]". It may also be plain text,
        /// which is shown unchanged when no resource matches.
        /// </summary>
        private string text1;
        private string text2;
        private string text3;

        private string buttonText;
        /// <summary>
        /// Separator inserted before the second part ("\n" or " "); zeilenumbruch2 is the separator
        /// before the third part.
        /// </summary>
        private string zeilenumbruch1;
        private string zeilenumbruch2;
        /// <summary>
        /// Button fields are filled only by the button constructor; the text constructors leave the
        /// button collapsed with no command.
        /// </summary>
        private ICommand buttonCommand;
        private string buttonCommandParameter;
        private Visibility buttonVisibility;

        /// <summary>
        /// Stays null until the first addToolTipText call, and ButtonHintText treats null as no
        /// tooltip.
        /// </summary>
        private List<MultipleToolTipText> toolTipTexte;
        private string buttonHintText;
        /// <summary>
        /// Key for the tooltip title; the button constructor sets it to the caption key, so both
        /// translate from the same resource.
        /// </summary>
        private string buttonHintTitel;

        /// <summary>
        /// Mouse-enter and mouse-leave commands, assigned only by the button constructor and null
        /// for text messages.
        /// </summary>
        public ICommand meldungenButtonMouseEnter;
        public ICommand meldungenButtonMouseLeave;

       public ICommand MeldungenButtonMouseEnter => meldungenButtonMouseEnter;
       public ICommand MeldungenButtonMouseLeave => meldungenButtonMouseLeave;

        public static ObservableCollection<string> alteMeldungen;
        #endregion

        /// <summary>
        /// Sets empty defaults and subscribes this instance to LanguageChanged; the text
        /// constructors chain here to get that subscription.
        /// </summary>
        public Meldungen()
        {
            wichtung = 0;
            text1 = "";
            text2 = "";
            text3 = "";
            zeilenumbruch1 = "\n";
            zeilenumbruch2 = "\n";

            buttonVisibility = Visibility.Collapsed;
            buttonText = "";
            buttonCommand = null;
            buttonCommandParameter = "";

            AnchorDesign.View.Lang.LanguageSwitcher.LanguageChanged += languageChanged;
        }

        /// <summary>
        /// Text form whose parts are always joined with newlines. Both text constructors keep
        /// StatusLF at the highest severity created so far: with StatusLF at 5, a message of weight
        /// 10 raises it to 10, while a message of weight 1 leaves it at 5.
        /// </summary>
        public Meldungen(int wichtung, string text1, string text2 = "", string text3 = "") : this()
        {
            this.wichtung = wichtung;
            this.text1 = text1;
            this.text2 = text2;
            this.text3 = text3;
            // The separators and button defaults repeat what this() has already set.
            zeilenumbruch1 = "\n";
            zeilenumbruch2 = "\n";

            buttonVisibility = Visibility.Collapsed;
            buttonText = "";
            buttonCommand = null;
            buttonCommandParameter = "";

            if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.StatusLF < wichtung)
            {
                MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.StatusLF = wichtung;
            }
        }

        /// <summary>
        /// Same as the form above, but each flag chooses the separator before the following part:
        /// false gives a space, so ("A", false, "B") is shown as "A B" on one line.
        /// </summary>
        public Meldungen(int wichtung, string text1, bool zeilenUmbruch1, string text2 = "",
            bool zeilenUmbruch2 = true, string text3 = "") : this()
        {
            this.wichtung = wichtung;
            this.text1 = text1;
            this.text2 = text2;
            this.text3 = text3;

            if (zeilenUmbruch1)
            {
                zeilenumbruch1 = "\n";
            }
            else
            {
                zeilenumbruch1 = " ";
            }

            if (zeilenUmbruch2)
            {
                zeilenumbruch2 = "\n";
            }
            else
            {
                zeilenumbruch2 = " ";
            }

            buttonVisibility = Visibility.Collapsed;
            buttonText = "";
            buttonCommand = null;
            buttonCommandParameter = "";

            if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.StatusLF < wichtung)
            {
                MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.StatusLF = wichtung;
            }
        }

        /// <summary>
        /// Button-only message. It does not chain to this(), so it is not subscribed to
        /// LanguageChanged and its separators stay null. Its texts are empty and wichtung is 0, so
        /// Bild gives the empty-button image.
        /// </summary>
        public Meldungen(Visibility btVisibility, string btText, ICommand btCommand, string btCommandParameter)
        {
            wichtung = 0;
            text1 = "";
            text2 = "";
            text3 = "";

            buttonVisibility = btVisibility;
            buttonText = btText;
            buttonCommand = btCommand;
            buttonCommandParameter = btCommandParameter;
            buttonHintTitel = btText;

            meldungenButtonMouseEnter = new FlaecheActionMouseEnter();
            meldungenButtonMouseLeave = new FlaecheActionMouseLeave();

            //Status auf Wichtungswert setzen, falls aktuell kleiner.
            if ( MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.StatusLF < wichtung)
            {
                MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.StatusLF = wichtung;
            }
        }

        /// <summary>
        /// Appends one tooltip line and creates the list on first use; MultipleToolTipText
        /// translates each line when ButtonHintText is read.
        /// </summary>
        public void addToolTipText(String text)
        {
            if(toolTipTexte == null)
            {
                toolTipTexte = new List<MultipleToolTipText>();            }
                toolTipTexte.Add(new MultipleToolTipText(text));
        }

        #region Properties

        /// <summary>
        /// Setting this changes the icon chosen by Bild, but it neither notifies bindings nor
        /// updates StatusLF.
        /// </summary>
        public int Wichtung
        {
            get { return wichtung; }
            set { wichtung = value; }
        }

        /// <summary>
        /// Screen text. Each part goes through the same steps: split off a placeholder value, split
        /// off a second value, look the remaining key up with FindResource, then substitute. Any
        /// exception in a part makes that part fall back to its raw stored string, markers
        /// included. Examples are a key with no resource or a "[1]" without "[/1]".
        /// </summary>
        public string UebersetzungText
        {
            get
            {
                String res1 = "";
                String res2 = "";
                String res3 = "";

                string text = "";
                string maintext = "";

                string keyname2 = "";

                // text1 is always processed, even when empty; text2 and text3 are skipped when
                // empty, which leaves their result as "".
                String key_t1 = text1;
                try
                {
                    // Platzhalterwert mit "::" vom Schlüssel abgetrennt
                    if (key_t1.Contains(":::"))
                    {
                        text = key_t1;
                        int start = text.IndexOf("::", 0);
                        text = text.Substring(start + 2);
                        // key_t1 keeps only what precedes the first "::"; everything after it,
                        // including any [2] section, has gone into text.
                        key_t1 = key_t1.Substring(0, start);
                    }

                    else if (key_t1.Contains("::"))
                    {
                        text = key_t1;
                        int start = text.IndexOf("::", 0);
                        text = text.Substring(start + 2);
                        key_t1 = key_t1.Substring(0, start);
                    }

                    // Platzhalterwert in eckigen Klammern [1]...[/1]
                    else if (key_t1.Contains("[1]"))
                    {
                        text = key_t1;
                        int start = text.IndexOf("[1]", 0) + 3;
                        int ende = text.IndexOf("[/1]", 0);
                        text = text.Substring(start, ende - start);
                        key_t1 = key_t1.Replace("[1]" + text + "[/1]", "");
                    }

                    else
                    {
                        text = "";
                    }

                    // Falls in der key_t1 der Fall [2] vorhanden ist, dann entsprechenden Text vorbereiten

                    if (key_t1.Contains("[2]"))
                    {
                        keyname2 = key_t1;
                        int start = keyname2.IndexOf("[2]", 0) + 3;
                        int ende = keyname2.IndexOf("[/2]", 0);
                        keyname2 = keyname2.Substring(start, ende - start);
                        key_t1 = key_t1.Replace("[2]" + keyname2 + "[/2]", "");
                    }

                    else
                    {
                        keyname2 = "";
                    }

                    // FindResource throws when no resource has this key, which sends the part to
                    // the catch fallback.
                    res1 = Application.Current.FindResource(key_t1).ToString();

                    // For "Key:::" the text ":" first appends ": " here. It is then also used as
                    // the [placeholder] value below, so a resource containing "[placeholder]" gets
                    // ":" inserted there as well.
                    if (text == ":")
                    {
                        res1 += ": ";
                    }

                    // Replace substitutes every occurrence of the marker; a resource without the
                    // marker passes through unchanged.
                    if (text != "")
                    {
                        res1 = res1.Replace("[placeholder]", text);
                    }

                    if (keyname2 != "")
                    {
                        res1 = res1.Replace("[placeholder2]", keyname2);
                    }
                }
                catch (Exception)
                {
                    // Fallback shows the stored part as written, so an unknown key appears
                    // literally in the message.
                    res1 = text1;
                }

                // Second part, parsed exactly as the first. The else branches reset text and
                // keyname2, so values from the first part do not carry over.
                key_t1 = text2;
                if (!key_t1.Equals(""))
                {
                    try
                    {
                        // Platzhalterwert mit "::" vom Schlüssel abgetrennt
                        if (key_t1.Contains(":::"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("::", 0);
                            text = text.Substring(start + 2);
                            key_t1 = key_t1.Substring(0, start);
                        }

                        else if (key_t1.Contains("::"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("::", 0);
                            text = text.Substring(start + 2);
                            key_t1 = key_t1.Substring(0, start);
                        }

                        // Platzhalterwert in eckigen Klammern [1]...[/1]
                        else if (key_t1.Contains("[1]"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("[1]", 0) + 3;
                            int ende = text.IndexOf("[/1]", 0);
                            text = text.Substring(start, ende - start);
                            key_t1 = key_t1.Replace("[1]" + text + "[/1]", "");
                        }

                        else
                        {
                            text = "";
                        }

                        // Falls in der key_t1 der Fall [2] vorhanden ist, dann entsprechenden Text vorbereiten

                        if (key_t1.Contains("[2]"))
                        {
                            keyname2 = key_t1;
                            int start = keyname2.IndexOf("[2]", 0) + 3;
                            int ende = keyname2.IndexOf("[/2]", 0);
                            keyname2 = keyname2.Substring(start, ende - start);
                            key_t1 = key_t1.Replace("[2]" + keyname2 + "[/2]", "");
                        }

                        else
                        {
                            keyname2 = "";
                        }

                        res2 = Application.Current.FindResource(key_t1).ToString();

                        if (text == ":")
                        {
                            res2 += ": ";
                        }

                        if (text != "")
                        {
                            res2 = res2.Replace("[placeholder]", text);
                        }

                        if (keyname2 != "")
                        {
                            res2 = res2.Replace("[placeholder2]", keyname2);
                        }
                    }
                    catch (Exception)
                    {
                        res2 = text2;
                    }
                }

                // Third part, same steps; the index arithmetic is written differently but extracts
                // the same span between the markers.
                key_t1 = text3;
                if (!key_t1.Equals(""))
                {
                    try
                    {
                        // Platzhalterwert mit "::" vom Schlüssel abgetrennt
                        if (key_t1.Contains(":::"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("::", 0);
                            text = text.Substring(start + 2);
                            key_t1 = key_t1.Substring(0, start);
                        }

                        else if (key_t1.Contains("::"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("::", 0);
                            text = text.Substring(start + 2);
                            key_t1 = key_t1.Substring(0, start);
                        }

                        // Platzhalterwert in eckigen Klammern [1]...[/1]
                        else if (key_t1.Contains("[1]"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("[1]", 0);
                            int ende = text.IndexOf("[/1]", 0);
                            text = text.Substring(start + 3, ende - start - 3);
                            key_t1 = key_t1.Replace("[1]" + text + "[/1]", "");
                        }

                        else
                        {
                            text = "";
                        }

                        // Falls in der key_t1 der Fall [2] vorhanden ist, dann entsprechenden Text vorbereiten

                        if (key_t1.Contains("[2]"))
                        {
                            keyname2 = key_t1;
                            int start = keyname2.IndexOf("[2]", 0);
                            int ende = keyname2.IndexOf("[/2]", 0);
                            keyname2 = keyname2.Substring(start + 3, ende - start - 3);
                            key_t1 = key_t1.Replace("[2]" + keyname2 + "[/2]", "");
                        }

                        else
                        {
                            keyname2 = "";
                        }

                        res3 = Application.Current.FindResource(key_t1).ToString();

                        if (text == ":")
                        {
                            res3 += ": ";
                        }

                        if (text != "")
                        {
                            res3 = res3.Replace("[placeholder]", text);
                        }

                        if (keyname2 != "")
                        {
                            res3 = res3.Replace("[placeholder2]", keyname2);
                        }
                    }
                    catch (Exception)
                    {
                        res3 = text3;
                    }
                }

                // Empty parts are skipped together with their separator. With res1 "A", res2 ""
                // and res3 "C", the result is "A" + zeilenumbruch2 + "C". With all three parts and
                // separators "\n" and " ", the result is "A\nB C".
                maintext = res1;

                if (!res2.Equals(""))
                {
                    maintext = maintext + zeilenumbruch1 + res2;
                }

                if (!res3.Equals(""))
                {
                    maintext = maintext + zeilenumbruch2 + res3;
                }

                return maintext;
            }
        }

        /// <summary>
        /// Print text. It uses the same parsing, substitution and joining as UebersetzungText, but
        /// looks each key up through DruckEditor.PrintLanguage instead of the application's
        /// resources, so the text follows the print language.
        /// </summary>
        public string UebersetzungTextDruck
        {
            get
            {
                String res1 = "";
                String res2 = "";
                String res3 = "";

                string text = "";
                string maintext = "";

                string keyname2 = "";

                String key_t1 = text1;
                try
                {
                    // Platzhalterwert mit "::" vom Schlüssel abgetrennt
                    if (key_t1.Contains(":::"))
                    {
                        text = key_t1;
                        int start = text.IndexOf("::", 0);
                        text = text.Substring(start + 2);
                        key_t1 = key_t1.Substring(0, start);
                    }

                    else if (key_t1.Contains("::"))
                    {
                        text = key_t1;
                        int start = text.IndexOf("::", 0);
                        text = text.Substring(start + 2);
                        key_t1 = key_t1.Substring(0, start);
                    }

                    // Platzhalterwert in eckigen Klammern [1]...[/1]
                    else if (key_t1.Contains("[1]"))
                    {
                        text = key_t1;
                        int start = text.IndexOf("[1]", 0) + 3;
                        int ende = text.IndexOf("[/1]", 0);
                        text = text.Substring(start, ende - start);
                        key_t1 = key_t1.Replace("[1]" + text + "[/1]", "");
                    }

                    else
                    {
                        text = "";
                    }

                    // Falls in der key_t1 der Fall [2] vorhanden ist, dann entsprechenden Text vorbereiten

                    if (key_t1.Contains("[2]"))
                    {
                        keyname2 = key_t1;
                        int start = keyname2.IndexOf("[2]", 0) + 3;
                        int ende = keyname2.IndexOf("[/2]", 0);
                        keyname2 = keyname2.Substring(start, ende - start);
                        key_t1 = key_t1.Replace("[2]" + keyname2 + "[/2]", "");
                    }

                    else
                    {
                        keyname2 = "";
                    }

                    // If this lookup or the ToString call throws, the catch below uses the raw
                    // part, just as the screen version does for a missing resource.
                    res1 = DruckEditor.PrintLanguage[key_t1].ToString();

                    if (text == ":")
                    {
                        res1 += ": ";
                    }

                    if (text != "")
                    {
                        res1 = res1.Replace("[placeholder]", text);
                    }

                    if (keyname2 != "")
                    {
                        res1 = res1.Replace("[placeholder2]", keyname2);
                    }
                }
                catch (Exception)
                {
                    res1 = text1;
                }

                // Second and third parts repeat the steps of the screen version against the print
                // lookup.
                key_t1 = text2;
                if (!key_t1.Equals(""))
                {
                    try
                    {
                        // Platzhalterwert mit "::" vom Schlüssel abgetrennt
                        if (key_t1.Contains(":::"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("::", 0);
                            text = text.Substring(start + 2);
                            key_t1 = key_t1.Substring(0, start);
                        }

                        else if (key_t1.Contains("::"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("::", 0);
                            text = text.Substring(start + 2);
                            key_t1 = key_t1.Substring(0, start);
                        }

                        // Platzhalterwert in eckigen Klammern [1]...[/1]
                        else if (key_t1.Contains("[1]"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("[1]", 0) + 3;
                            int ende = text.IndexOf("[/1]", 0);
                            text = text.Substring(start, ende - start);
                            key_t1 = key_t1.Replace("[1]" + text + "[/1]", "");
                        }

                        else
                        {
                            text = "";
                        }

                        // Falls in der key_t1 der Fall [2] vorhanden ist, dann entsprechenden Text vorbereiten

                        if (key_t1.Contains("[2]"))
                        {
                            keyname2 = key_t1;
                            int start = keyname2.IndexOf("[2]", 0) + 3;
                            int ende = keyname2.IndexOf("[/2]", 0);
                            keyname2 = keyname2.Substring(start, ende - start);
                            key_t1 = key_t1.Replace("[2]" + keyname2 + "[/2]", "");
                        }

                        else
                        {
                            keyname2 = "";
                        }

                        res2 = DruckEditor.PrintLanguage[key_t1].ToString();

                        if (text == ":")
                        {
                            res2 += ": ";
                        }

                        if (text != "")
                        {
                            res2 = res2.Replace("[placeholder]", text);
                        }

                        if (keyname2 != "")
                        {
                            res2 = res2.Replace("[placeholder2]", keyname2);
                        }
                    }
                    catch (Exception)
                    {
                        res2 = text2;
                    }
                }

                key_t1 = text3;
                if (!key_t1.Equals(""))
                {
                    try
                    {
                        // Platzhalterwert mit "::" vom Schlüssel abgetrennt
                        if (key_t1.Contains(":::"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("::", 0);
                            text = text.Substring(start + 2);
                            key_t1 = key_t1.Substring(0, start);
                        }

                        else if (key_t1.Contains("::"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("::", 0);
                            text = text.Substring(start + 2);
                            key_t1 = key_t1.Substring(0, start);
                        }

                        // Platzhalterwert in eckigen Klammern [1]...[/1]
                        else if (key_t1.Contains("[1]"))
                        {
                            text = key_t1;
                            int start = text.IndexOf("[1]", 0);
                            int ende = text.IndexOf("[/1]", 0);
                            text = text.Substring(start + 3, ende - start - 3);
                            key_t1 = key_t1.Replace("[1]" + text + "[/1]", "");
                        }

                        else
                        {
                            text = "";
                        }

                        // Falls in der key_t1 der Fall [2] vorhanden ist, dann entsprechenden Text vorbereiten

                        if (key_t1.Contains("[2]"))
                        {
                            keyname2 = key_t1;
                            int start = keyname2.IndexOf("[2]", 0);
                            int ende = keyname2.IndexOf("[/2]", 0);
                            keyname2 = keyname2.Substring(start + 3, ende - start - 3);
                            key_t1 = key_t1.Replace("[2]" + keyname2 + "[/2]", "");
                        }

                        else
                        {
                            keyname2 = "";
                        }

                        res3 = DruckEditor.PrintLanguage[key_t1].ToString();

                        if (text == ":")
                        {
                            res3 += ": ";
                        }

                        if (text != "")
                        {
                            res3 = res3.Replace("[placeholder]", text);
                        }

                        if (keyname2 != "")
                        {
                            res3 = res3.Replace("[placeholder2]", keyname2);
                        }
                    }
                    catch (Exception)
                    {
                        res3 = text3;
                    }
                }

                // Joined with the same separators and skipping rules as the screen text.
                maintext = res1;

                if (!res2.Equals(""))
                {
                    maintext = maintext + zeilenumbruch1 + res2;
                }

                if (!res3.Equals(""))
                {
                    maintext = maintext + zeilenumbruch2 + res3;
                }

                return maintext;
            }
        }
        #endregion

        /// <summary>
        /// Button caption. Only the "::" placeholder form is handled, not "[1]" or "[2]": for
        /// "Key::3" the key "Key" is looked up and "[placeholder]" becomes "3".
        /// </summary>
        public string Buttontext
        {
            get
            {
                String res = "";

                string text = "";

                String key = buttonText;
                try
                {
                    // Platzhalterwert mit "::" vom Schlüssel abgetrennt
                    if (key.Contains("::"))
                    {
                        text = key;
                        int start = text.IndexOf("::", 0);
                        text = text.Substring(start + 2);
                        key = key.Substring(0, start);
                    }

                    else
                    {
                        text = "";
                    }

                    res = Application.Current.FindResource(key).ToString();

                    if (text != "")
                    {
                        res = res.Replace("[placeholder]", text);
                    }


                }
                catch (Exception)
                {
                    // When no resource matches, the stored caption is shown.
                    res = buttonText;
                }

                return res;
            }
        }

        #region Properties2

        /// <summary>
        /// Icon path by severity: 0 gives the empty button, 1 info, 5 and 20 warning, 10 and 30
        /// stop. Any other value, such as 2, yields "".
        /// </summary>
        public string Bild
        {
            get
            {
                if (wichtung == 0)
                {
                    return "Images/button_leer.png";
                }

                if (wichtung == 1)
                {
                    return "Images/button_info.png";
                }


                if (wichtung == 5)
                {
                    return "Images/button_warning.png";
                }

                if (wichtung == 10)
                {
                    return "Images/button_stop.png";
                }

                if (wichtung == 20)
                {
                    return "Images/button_warning.png";
                }

                if (wichtung == 30)
                {
                    return "Images/button_stop.png";
                }

                return "";
            }
        }

        public Visibility ButtonVisibility
        {
            get { return buttonVisibility; }
            set { buttonVisibility = value; }
        }

        public ICommand ButtonCommand
        {
            get { return buttonCommand; }
            set { buttonCommand = value; }
        }

        public string ButtonCommandParameter
        {
            get { return buttonCommandParameter; }
            set { buttonCommandParameter = value; }
        }


        /// <summary>
        /// Joins the translated tooltip lines, each followed by "\n", so the lines "A" and "B" give
        /// "A\nB\n"; a list that was never created gives "".
        /// </summary>
        public string ButtonHintText
        {
            get
            {
                if(toolTipTexte == null)
                {
                    return "";
                }

                string text = "";

                foreach(MultipleToolTipText t in toolTipTexte)
                {
                    text = text + t.UebersetzungText + "\n";
                }

                return text;
            }
        }

        /// <summary>
        /// Tooltip title, with the same "::" handling and fallback as Buttontext, using
        /// buttonHintTitel as the key.
        /// </summary>
        public string ButtonHintTitel
        {
            get
            {
                String res = "";

                string text = "";

                String key = buttonHintTitel;
                try
                {
                    // Platzhalterwert mit "::" vom Schlüssel abgetrennt
                    if (key.Contains("::"))
                    {
                        text = key;
                        int start = text.IndexOf("::", 0);
                        text = text.Substring(start + 2);
                        key = key.Substring(0, start);
                    }

                    else
                    {
                        text = "";
                    }

                    res = Application.Current.FindResource(key).ToString();

                    if (text != "")
                    {
                        res = res.Replace("[placeholder]", text);
                    }


                }
                catch (Exception)
                {
                    res = buttonHintTitel;
                }

                return res;
            }
        }

        /// <summary>
        /// ToolTipTexte and ToolTipTexte1 read and write the same list; assigning either one
        /// replaces anything addToolTipText has built.
        /// </summary>
        public List<MultipleToolTipText> ToolTipTexte
        {
            get { return toolTipTexte; }
            set { toolTipTexte = value; }
        }

        #endregion


        #region NotifyPropertyChanged

        /// <summary>
        /// Raised only through OnPropertyChanged, which this class itself calls only from
        /// languageChanged.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion



        public List<MultipleToolTipText> ToolTipTexte1
        {
            get { return toolTipTexte; }
            set { toolTipTexte = value; }
        }

        /// <summary>
        /// Handler for LanguageSwitcher.LanguageChanged that lets bindings to UebersetzungText
        /// re-read it in the new language. The print text and the tooltip properties get no
        /// notification here.
        /// </summary>
        private void languageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("UebersetzungText");
            OnPropertyChanged("Buttontext");
        }

        #region OnPropertyChanged

        // Create the OnPropertyChanged method to raise the event
        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Without an argument, CallerMemberName supplies the calling member's name; nothing
            // happens when no handler is attached.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
