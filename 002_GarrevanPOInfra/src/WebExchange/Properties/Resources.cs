// Stand-in for the missing art of the mail templates: blank placeholder images of the sizes the
// template draws them at.
using System.Drawing;

namespace Garrevan.PO.Infra.WebExchange.Properties
{
    internal static class Resources
    {
        internal static Bitmap Template1_garrevan { get { return Branco(700, 100); } }

        internal static Bitmap Template2_garrevan { get { return Branco(700, 176); } }

        private static Bitmap Branco(int largura, int altura)
        {
            var imagem = new Bitmap(largura, altura);
            using (var g = Graphics.FromImage(imagem)) g.Clear(Color.White);
            return imagem;
        }
    }
}
