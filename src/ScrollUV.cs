/*
 * Chooses this mesh's material by level, one worldMaterials entry per three levels, then scrolls
 * its texture offset upward by one unit every 15 seconds.
 */
using UnityEngine;

public class ScrollUV : MonoBehaviour
{
    public Material[] worldMaterials;
    // Use this for initialization
    void Start()
    {

        // Levels 1 to 3 map to index 0, and levels 4 to 6 to index 1.
        int index = Mathf.FloorToInt((GameManager.GetLevel() - 1) / 3);

        var materials = new Material[] { worldMaterials[index] };
        GetComponent<MeshRenderer>().materials = materials;
    }

    // Update is called once per frame
    void Update()
    {
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        Material material = meshRenderer.material;
        Vector2 offset = material.mainTextureOffset;
        offset.y += Time.deltaTime / 15;
        material.mainTextureOffset = offset;
    }
}
