/*
 * Holds a list of integer prices in a public field and has no behaviour.
 */
using System.Collections.Generic;

namespace LorviNo.Core.Models.Chat
{
    public class FuelResult
    {
        public List<int> Prices;
    }
}
