/*
 * Stores a handle choice as a type code, a colour name and a lock-pin option. It answers questions
 * about that choice by looking the code up in HandleCollection on every call, so an empty or
 * unknown code behaves as Black Prow.
 */
using System.Collections.Generic;
using Utils.AddIns;
using Utils.Core;
using Tortatia.MoMoney;

namespace Tortatia.Products.Shared
{
    public class HandleOption : BaseObject
    {
        public string Color = "";
        public CustomOption<bool> LockPins = new CustomOption<bool>(true);
        public string Name = "";

        public void Copy(HandleOption source)
        {
            Name = source.Name;
            Color = source.Color;
            // Copies into the existing LockPins object instead of replacing it, so properties
            // bound to that object stay attached.
            LockPins.Copy(source.LockPins);
        }

        public List<ColorDescription> GetColors()
        {
            return HandleCollection.Create(Name, null).GetColors();
        }

        public bool HasLockPin()
        {
            return HandleCollection.Create(Name, null).HasLockPin();
        }

        public bool IsLockingPinIncluded()
        {
            return HandleCollection.Create(Name, null).IsLockingPinIncluded();
        }

        public void UseSmallHandle()
        {
            // Swaps full-size codes for short ones: "HMM" and Black Prow become "HSBP", and "HSC"
            // becomes "HSSC"; any other code is left unchanged.
            if ("HMM" == Name)
            {
                Name = "HSBP";
            }
            if (HandleBlackProw.Name == Name)
            {
                Name = "HSBP";
            }
            if ("HSC" == Name)
            {
                Name = "HSSC";
            }
        }

        public void Validate(Carriage carriage)
        {
            HandleCollection.Create(Name, null).Validate(carriage);
        }
    }
}
