/*
 * A custom attribute that tags its target with a TeritorialUnitType value, which is read back
 * through typeOfTeritorialUnit.
 */
using System;
using LorviNo.Networking.Models;

namespace LorviNo.Networking.Models
{
    public class TypeOfTeritorialAttribute : Attribute
    {
        public TeritorialUnitType typeOfTeritorialUnit { get; }

        public TypeOfTeritorialAttribute(TeritorialUnitType type)
        {
            typeOfTeritorialUnit = type;
        }
    }
}
