/*
 * Describes one document attached to a stock card for display: a name, a description, a document
 * type and a preview image. The type is set once through the constructor and is exposed only as
 * three boolean flags a view can bind to. Setters return early on unchanged values and otherwise
 * notify through OnPropertyChanged.
 */
using System;
using Xamarin.Forms;

namespace IXVOTRO.Models.Common.StockCard.StockCardDetail
{
    public class StockCardDocumentModel : BaseModel
    {

        public string Name
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string Description
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Private, so the type can be set only from inside the class, as the constructor does. A
        /// change announces the three derived flags as well as itself.
        /// </summary>
        DocumentType _documentType
        {
            get { return field; }
            set
            {
                if (field == value)
                    return;
                field = value;
                OnPropertyChanged(nameof(IsImage));
                OnPropertyChanged(nameof(IsPDF));
                OnPropertyChanged(nameof(IsAttachment));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each flag compares against a single DocumentType value and has no setter, so it depends
        /// on the _documentType setter to be announced.
        /// </summary>
        public bool IsImage => _documentType == DocumentType.IMAGE;
        public bool IsPDF => DocumentType.PDF == _documentType;
        public bool IsAttachment => DocumentType.ATTACHMENT == _documentType;

        /// <summary>
        /// Starts as the placeholder image, loaded from an embedded resource by its manifest name.
        /// The public setter can replace it.
        /// </summary>
        public ImageSource ItemImage
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        } = ImageSource.FromResource("IXVOTRO.Resources.Images.placeholder.jpg");

        /// <summary>
        /// The parameters share the property names, so this. is needed to reach the properties.
        /// Assigning _documentType goes through its setter and therefore raises the flag
        /// notifications.
        /// </summary>
        public StockCardDocumentModel(string Name, string Description, DocumentType DocumentType)
        {
            this.Name = Name;
            this.Description = Description;
            this._documentType = DocumentType;
        }

    }
}
