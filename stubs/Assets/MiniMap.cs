// Replacement for the minimap package (an asset-store package): the marker an object carries on
// the minimap. Nothing is drawn; DestroyItem removes the marker.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool inmediate)
    {
        Destroy(this);
    }
}
