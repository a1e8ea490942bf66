/*
 * Wraps a resource key that may carry up to two inline values and exposes its translated text for
 * tooltips. UebersetzungText splits the inline values off the key, looks the key up in the
 * application resources and puts the values into the text it finds. Each language switch raises
 * PropertyChanged for UebersetzungText, so bindings read it again against the new resources.
 */
using AnchorDesign.View.Lang;
using System;
using System.Runtime.CompilerServices;

namespace AnchorDesign.Backend
{
    public class MultipleToolTipText : System.ComponentModel.INotifyPropertyChanged
    {
        private string text;

        public string Text
        {
            get
            {
                return text;
            }

            // This raises no notification, so bindings on UebersetzungText do not refresh when
            // Text changes.
            set
            {
                text = value;
            }
        }

        public MultipleToolTipText()
        {
            text = "";
            LanguageSwitcher.LanguageChanged += this.languageChanged;
        }


        /// <summary>
        /// The chained constructor runs first, so the language subscription exists before text is
        /// replaced.
        /// </summary>
        public MultipleToolTipText(string text) : this()
        {
            this.text = text;
        }

        private void languageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(UebersetzungText));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public string UebersetzungText
        {
            get
            {
                string erg = "";
                string placeholder1 = "";
                string placeholder2 = "";
                string text = this.text;
                try
                {
                    // "::" takes precedence over "[1]". For "Key::5", stelle is 3, placeholder1
                    // becomes "5" and text becomes "Key".
                    if (text.Contains("::") == true)
                    {
                        placeholder1 = text;
                        int stelle = placeholder1.IndexOf("::", 0);
                        placeholder1 = placeholder1.Substring(stelle + 2);
                        // The stripped key is written into a local copy, not back into the
                        // field.
                        text = text.Substring(0, stelle);
                    }
                    else if (text.Contains("[1]"))
                    {
                        placeholder1 = text;
                        // For "Abc[1]x[/1]", starttag is 3 + 3 = 6 and endtag is 7, so
                        // placeholder1 is "x" and text becomes "Abc". If "[/1]" is missing, endtag
                        // is -1 and Substring throws.
                        int starttag = placeholder1.IndexOf("[1]", 0) + 3;
                        int endtag = placeholder1.IndexOf("[/1]", 0);
                        placeholder1 = placeholder1.Substring(starttag, endtag - starttag);
                        text = text.Replace("[1]" + placeholder1 + "[/1]", "");
                    }
                    else
                    {
                        placeholder1 = "";
                    }


                    // This check runs on text that may already be shortened, so after a "::" split
                    // only a [2] tag before the "::" can still be found.
                    if (text.Contains("[2]"))
                    {
                        placeholder2 = text;
                        int starttag = placeholder2.IndexOf("[2]", 0) + 3;
                        int endtag = placeholder2.IndexOf("[/2]", 0);
                        placeholder2 = placeholder2.Substring(starttag, endtag - starttag);
                        text = text.Replace("[2]" + placeholder2 + "[/2]", "");
                    }
                    else
                    {
                        placeholder2 = "";
                    }
                    // FindResource throws when the key is not present, and the catch then handles
                    // it.
                    erg = System.Windows.Application.Current.FindResource(text).ToString();
                    if (placeholder1 != "")
                    {
                        erg = erg.Replace("[placeholder]", placeholder1);
                    }
                    if (placeholder2 != "")
                    {
                        erg = erg.Replace("[placeholder2]", placeholder2);
                    }
                }
                catch (Exception)
                {
                    // Any exception returns text as it stands at that point, which may already
                    // have its inline values removed.
                    erg = text;
                }



                return erg;
            }
        }

        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
