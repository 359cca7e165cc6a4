/*
 * From a coroutine, logs the Rigidbody count, applies m_newSolverIterations to each body found,
 * and removes this component.
 */
using UnityEngine;
using System.Collections;

public class ReduceSolverInChildrenThreaded : MonoBehaviour {
    public int m_newSolverIterations = 1;

    void Awake()
    {
        // StartCoroutine runs the body up to its first yield at once, so the work happens within
        // Awake.
        StartCoroutine(SetSolverIterations());
    }

    IEnumerator SetSolverIterations()
    {
        Rigidbody[] rigidbodies = GetComponentsInChildren<Rigidbody>();
        int numBodies = rigidbodies.Length;

        Debug.Log("Num rigidbodies : " +numBodies);
        for (int i = 0; i < numBodies; ++i)
            rigidbodies[i].solverIterationCount = m_newSolverIterations;

        Destroy(this);
        yield return 1;
    }
}
