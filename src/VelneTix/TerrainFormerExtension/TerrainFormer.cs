/*
 * Terrain-bound component that stores a brush falloff curve and removes itself on Awake.
 */
using UnityEngine;

namespace VelneTix.TerrainFormerExtension {
    [RequireComponent(typeof(Terrain))]
    public class TerrainFormer : MonoBehaviour {
        [SerializeField] public AnimationCurve brushFalloff;

        private void Awake() {
            // Passing this destroys only the component, leaving the GameObject and Terrain intact.
            Destroy(this);
        }
    }
}
