/*
 * Sets solverIterationCount to m_newSolverIterations on each Rigidbody of this object and its
 * active children during Awake, then removes this component.
 */
using UnityEngine;

public class ReduceSolverInChildren : MonoBehaviour {
    public int m_newSolverIterations = 1;

    void Awake()
    {
        Rigidbody[] rigidbodies = GetComponentsInChildren<Rigidbody>();
        int numBodies = rigidbodies.Length;

        for (int i = 0; i < numBodies; ++i)
            rigidbodies[i].solverIterationCount = m_newSolverIterations;

        Destroy(this);
    }
}
