/*
 * HomeDTO declares no members, so an instance carries no data.
 */
namespace Garrevan.PO.Domain.DTOs
{
   public class HomeDTO
    {
    }
}
