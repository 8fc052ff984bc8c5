/*
 * Entity that carries only an integer identifier and no other data.
 */
namespace Garrevan.PO.Domain.Entities
{
    public class Ocorrencia
    {
        public int IdOcorrencia { get; set; }

    }
}
