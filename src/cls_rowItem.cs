/*
 * Holds one alert record as a ListView row: the software name, component name, description, image
 * index, date-time text, id, image source and alert name, plus a background colour. Each record
 * field is public and also wrapped by a pass-through property, so both routes share the same
 * storage. Only the background colour raises PropertyChanged. SetColors picks the colour from a
 * selection flag and sets it through that property, so any listener is told.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace TallaNo.WindowsDesktop
{
    public class cls_rowItem : ListViewItem
    {
        public string _strSoftwareName;
        public string _strComponentName;
        public string _strDescription; 
        public int _nImage;
        public string _strDateTime;
        public int _id;
        public string _strImageSource;
        public string _strAlertName;
        /// <summary>
        /// Raised only by the BackgroundColor setter, and only when a handler is subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Holds the default Color value until BackgroundColor or SetColors assigns one.
        /// </summary>
        private Color _backgroundColor ;

        /// <summary>
        /// Copies each argument into its matching field, with nid stored in _id. It does not set
        /// the item's Text or SubItems, so the row shows nothing from these values unless other
        /// code fills them.
        /// </summary>
        public cls_rowItem(string strSoftwareName, string strComponentName, string strDescription, int nImage, string strDateTime,int nid,string strImageSource,string strAlertName)
        {
            this._strSoftwareName = strSoftwareName;
            this._strComponentName = strComponentName;
            this._strDescription = strDescription; 
            this._nImage = nImage;
            this._strDateTime = strDateTime;
            this._id = nid;
            this._strImageSource = strImageSource;
            this._strAlertName = strAlertName;
        }

        public string strImageSource
        {
            get
            {
                return this._strImageSource;
            }

            set
            {
                this._strImageSource = value;
            }
        }

        /// <summary>
        /// Reads and writes the _id field, so nid and _id always hold the same value.
        /// </summary>
        public int nid
        {
            get
            {
                return this._id;
            }

            set
            {
                this._id = value;
            }
        }

        public string strDateTime
        {
            get
            {
                return this._strDateTime;
            }

            set
            {
                this._strDateTime = value;
            }
        }

        public string strSoftwareName
        {
            get
            {
                return this._strSoftwareName;
            }

            set
            {
                this._strSoftwareName = value;
            }
        }

        public string strAlertName
        {
            get
            {
                return this._strAlertName;
            }

            set
            {
                this._strAlertName = value;
            }
        }
        public string strComponentName
        {
            get
            {
                return this._strComponentName;
            }

            set
            {
                this._strComponentName = value;
            }
        }

        public string strDescription
        {
            get
            {
                return this._strDescription;
            }

            set
            {
                this._strDescription = value;
            }
        }

        public int nImage
        {
            get
            {
                return this._nImage;
            }

            set
            {
                this._nImage = value;
            }
        }



        /// <summary>
        /// The setter stores the value before notifying, so a handler that reads the property sees
        /// the new colour. It notifies even when the colour is unchanged.
        /// </summary>
        public Color BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
                // Skips notification when nothing is subscribed, which avoids invoking a null
                // delegate.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("BackgroundColor"));
                }
            }
        }

        /// <summary>
        /// true gives light grey (232, 232, 232) and false gives white. Because both go through
        /// BackgroundColor, every call raises PropertyChanged.
        /// </summary>
        public void SetColors(bool isSelected)
        {
            if (isSelected)
            {
                this.BackgroundColor = Color.FromArgb(232, 232, 232);

            }
            else
            {
                this.BackgroundColor = Color.White;

            }
        }
    }
}
