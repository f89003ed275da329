/*
 * Plain data pairing a line of text with a texture name.
 */
namespace G2.Calvoto.model
{
    public class AdversaryLine
    {
        public string Line;

        public string Texture;
    }
}
