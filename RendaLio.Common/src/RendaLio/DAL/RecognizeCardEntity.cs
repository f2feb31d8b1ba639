/*
 * Carries the inputs of a card-recognition request as two settable properties, a language
 * identifier and a bitmap; a new instance starts with LID_Undefined and no image.
 */
using RendaLio.DATA;
using System.Drawing;

namespace RendaLio.DAL
{
    public class RecognizeCardEntity
    {
        private TLanguageID tLanguage;
        private Bitmap cardImage;
        public TLanguageID TLanguage
        {
            get { return tLanguage; }
            set { tLanguage = value; }
        }
        public Bitmap CardImage
        {
            get { return cardImage; }
            set { cardImage = value; }
        }
        public RecognizeCardEntity()
        {
            TLanguage = TLanguageID.LID_Undefined;
            CardImage = null;
        }
    }
}
