// Stand-in for the shooter kit from the engine's asset store, which no registry serves: the player's
// weapon, only as far as the scripts read it. Whoever plays the player sets isPlayer_fired.
using UnityEngine;

namespace AdvancedShooterKit
{
    public class WeaponBase : MonoBehaviour
    {
        public static bool isPlayer_fired;
    }
}
