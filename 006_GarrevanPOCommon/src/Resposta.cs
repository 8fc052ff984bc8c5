namespace Garrevan.PO.Common
{
    /// <summary>
    /// JSON answer of an ajax call: the result ("success" or the error message).
    /// </summary>
    public class Resposta<T>
    {
        public T Mensagem { get; set; }

        public Resposta(T mensagem)
        {
            Mensagem = mensagem;
        }
    }

    /// <summary>
    /// JSON answer with the result and one more value, such as the address to go to.
    /// </summary>
    public class Resposta<T, U> : Resposta<T>
    {
        public U Dados { get; set; }

        public Resposta(T mensagem, U dados) : base(mensagem)
        {
            Dados = dados;
        }
    }
}
