/*
 * Describes one entry of a mounting-distance list: an id, a photo path and three names stored as
 * resource keys, with read-only translated views of those names. Translation looks the key up in
 * the application's resources and falls back to the key's own text. A language change raises
 * notifications for the three translated names so bound lists refresh.
 */
using System;
using System.Runtime.CompilerServices;
using AnchorDesign.Actions;
using AnchorDesign.View.Lang;

namespace AnchorDesign.Backend
{
    public class ListAbstandsMontage : System.ComponentModel.INotifyPropertyChanged
    {

        private int id;
        private string photo;
        private object name1;
        private object name2;
        private object name3;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Photo
        {
            get { return photo; }
            set { photo = value; }
        }

        public object Name1
        {
            get { return name1;}
            set { name1 = value;  }
        }

        public object Name2
        {
            get { return name2; }
            set { name2 = value; }
        }

        public object Name3
        {
            get { return name3; }
            set { name3 = value; }
        }

        /// <summary>
        /// The setter discards values. name1 must be set, because ToString runs outside ubersetze's
        /// try and throws on null.
        /// </summary>
        public object Name1uebersetzt
        {
            get { return ubersetze(name1.ToString()); }
            set { }
        }

        public object Name2uebersetzt
        {
            get { return ubersetze(name2.ToString()); }
            set { }
        }

        public object Name3uebersetzt
        {
            get { return ubersetze(name3.ToString()); }
            set { }
        }

        /// <summary>
        /// Starts with id -1 and null names, and subscribes to LanguageChanged; the full
        /// constructor chains here to get that subscription.
        /// </summary>
        public ListAbstandsMontage()
        {
            id = -1;
            photo = null;
            name1 = null;
            name2 = null;
            name3 = null;

            LanguageSwitcher.LanguageChanged += languageChanged;
        }

        public ListAbstandsMontage(int id, string foto, object name1, object name2, object name3) : this()
        {
            this.id = id;
            photo = foto;
            this.name1 = name1;
            this.name2 = name2;
            this.name3 = name3;
        }

        /// <summary>
        /// FindResource throws for an unknown key; the catch then returns the key itself, so
        /// untranslated names still appear.
        /// </summary>
        private string ubersetze(String key)
        {
            try
            {
                return System.Windows.Application.Current.FindResource(key).ToString();
            }
            catch (Exception)
            {
                return key;
            }
        }

        /// <summary>
        /// Only the translated views change with the language, so only their names are raised.
        /// </summary>
        private void languageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("Name1uebersetzt");
            OnPropertyChanged("Name2uebersetzt");
            OnPropertyChanged("Name3uebersetzt");
        }


        // Create the OnPropertyChanged method to raise the event
        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
