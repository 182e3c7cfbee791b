using System;

namespace InfoNido_Admin
{
    /// <summary>
    /// Dato trascinato dall'albero degli elementi (editorElement) nell'editor dei template
    /// (stampEditor): il percorso, relativo alla cartella del programma, del file RTF dell'elemento.
    /// </summary>
    [Serializable]
    public class DragElement
    {
        public string imageFile;

        public DragElement(string _imageFile)
        {
            imageFile = _imageFile;
        }
    }
}
