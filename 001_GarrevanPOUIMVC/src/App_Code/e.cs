namespace Garrevan.PO.UI.MVC.App_Code
{
    /// <summary>
    /// JSON answer of an ajax call: the result ("success" or the error message).
    /// </summary>
    public class e<T>
    {
        public T Mensagem { get; set; }

        public e(T mensagem)
        {
            Mensagem = mensagem;
        }
    }
}
