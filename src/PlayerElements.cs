/*
 * Holds an inspector-assigned GameObject and a start method whose body is empty.
 */
using UnityEngine;

public class PlayerElements : MonoBehaviour
{
    [SerializeField]
    private GameObject _elements;    

    public void start(int element)
    {
    }
}
