/*
 * Plays a flip-book animation by swapping the MeshFilter's shared mesh through the mesh list five
 * times a second, looping from Start for as long as the component runs.
 */
using UnityEngine;
using System.Collections;

public class VoxelAnimation : MonoBehaviour
{
    [SerializeField] private Mesh[] _meshes;

    private MeshFilter _mesh;

    private int _index = 0;
    private float _fps = 5f;

    private void Awake()
    {
        _mesh = GetComponent<MeshFilter>();
    }

    private void Start()
    {
        // Starts the corotine
        StartCoroutine(Animate());
    }

    IEnumerator Animate()
    {
        while (true)
        {
            yield return new WaitForSeconds(1 / _fps);

            // Modulo wraps the index, so three meshes play 1, 2, 0, 1.
            _index = (_index + 1) % _meshes.Length;
            _mesh.sharedMesh = _meshes[_index];
        }
    }
}
