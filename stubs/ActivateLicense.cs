// Stand-in for the maker's licence activation library (ActivateLicense). No activation is possible here:
// Check always answers false and InputCode always refuses, so the licence check in Program.Main stays in force.
namespace ActivateLicense
{
    public static class ActivateLicense
    {
        /// <summary>Whether the product is activated on this machine: never.</summary>
        public static bool Check(string product)
        {
            return false;
        }

        /// <summary>Activation code entry: refused, no code is accepted.</summary>
        public static bool InputCode(string product)
        {
            return false;
        }
    }
}
