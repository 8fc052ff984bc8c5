/*
 * Configures the static AutoMapper mapper with both profiles. Every Mapper.Map call in the
 * controllers depends on this having run first.
 */
using System.Web;
using AutoMapper;

namespace Garrevan.PO.UI.MVC.AutoMapper
{
    public class AutoMapperConfig
    {
        public static void RegisterMappings()
        {
            Mapper.Initialize(x =>
                {
                    x.AddProfile<DomainToViewModelMappingProfile>();
                    x.AddProfile<ViewModelToDomainMappingProfile>();
                });
        }

    }
}
