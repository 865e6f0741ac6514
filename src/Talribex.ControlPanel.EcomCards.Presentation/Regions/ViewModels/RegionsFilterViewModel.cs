/*
 * Holds a list of region choices and filters them by their combined code-and-name text, ignoring
 * case, and returns the results as already-completed tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Threading.Tasks;
using FluentValidation;
using MudBlazor;
using MudBlazor.Utilities;

namespace Talribex.ControlPanel.EcomCards.Presentation.Regions.ViewModels;

public class RegionsFilterViewModel
{
   public RegionSelectItem[] Regions { get; private set; } = Array.Empty<RegionSelectItem>();

   public void PopulateRegions(RegionSelectItem[] regions)
   {
       // An empty array is ignored, so any regions set earlier stay in place.
       if(regions.Length == 0)
         return;
      this.Regions = regions;
   }

    public Task<IEnumerable<RegionSelectItem>> Filter(string? value, System.Threading.CancellationToken ct)
    {
      if(string.IsNullOrWhiteSpace(value) == false)
      {
         // Matching is a substring search on Display, so Code "NW" with Name "North West" gives
         // "NW - North West", which "west" matches.
         return Task.FromResult(Regions.Where(x => x.Display.Contains(value, StringComparison.InvariantCultureIgnoreCase)));
      }
      // Null, empty or whitespace input returns every region.
      return Task.FromResult(Regions.AsEnumerable());
   }
}

public class RegionSelectItem
{
   public Guid Id {get; set;}
   public string Name {get; set;} = string.Empty;
   public string Code {get; set;} = string.Empty;

   public string Display 
   {
      get 
      {
         return $"{Code} - {Name}";
      }
   }
}
