/*
 * Gives typed, read-only access to one bitmap and five message strings stored under the base name
 * InfoMaterna_Edu.ResourceNote in this assembly. Each property asks the shared ResourceManager for
 * its key on every read. Lookups therefore follow the current UI culture and give null for a key
 * that is not present.
 */
namespace InfoMaterna_Edu
{
    /// <summary>
    /// Risorse delle note (NoteEdit): icona e messaggi, da ResourceNote.resx.
    /// </summary>
    internal class ResourceNote
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Built on first access and then reused by every property.
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("InfoMaterna_Edu.ResourceNote", typeof(ResourceNote).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap note32x
        {
            // The cast yields null for a missing key and throws if the stored object is not a
            // Bitmap.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("note32x"); }
        }

        internal static string noteExitUnsaved
        {
            get { return ResourceManager.GetString("noteExitUnsaved"); }
        }

        internal static string saveResultError
        {
            get { return ResourceManager.GetString("saveResultError"); }
        }

        internal static string dateFormatError
        {
            get { return ResourceManager.GetString("dateFormatError"); }
        }

        internal static string noteSaveDuplicate
        {
            get { return ResourceManager.GetString("noteSaveDuplicate"); }
        }

        internal static string stampaNoteError
        {
            get { return ResourceManager.GetString("stampaNoteError"); }
        }
    }
}
