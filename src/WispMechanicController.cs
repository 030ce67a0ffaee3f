using Assets.Scripts.Constants;
using UnityEngine;

//The primary idea of this mechanic controller is to keep track of the column positions so that Wisp can be directed to the correct/final position.

public class WispMechanicController : MonoBehaviour {

    //New array length of 3
    private int[] correctPositions;

    // Use this for initialization
    void Start()
    {
        // One slot per column, filled in column order by RecordCorrectPositions.
        correctPositions = new int[3];
        //This calls the method to create the initial column/row patterns
        CreateLightSourcesPositions();
    }

    void Update()
    {
        //This section is responsible for detecting when you click on a PIECE(which is constantly a number between 0-1)
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                print(hit.transform.gameObject.name);
            }
        }
    }

    // This method creates the recessed tiles in such a way that there might be alternating rows and columns.
    private void CreateLightSourcesPositions()
    {
        //Referring to first column gameObject
        GameObject LightSourceColumn1 = GameObject.Find(WispLightSources.LightSourceColumn1);
        // Find and reference the other columns
        GameObject LightSourceColumn2 = GameObject.Find(WispLightSources.LightSourceColumn2);
        // GameObject.Find returns only active objects with that exact name. Each column needs at
        // least two children.
        GameObject LightSourceColumn3 = GameObject.Find(WispLightSources.LightSourceColumn3);

        //Here the first column is selected by randomly picking a number between 0 and 1.
        int toSelect = Random.Range(0, 2);
        // The integer Random.Range excludes the maximum, so toSelect is 0 or 1, and only the first
        // two children can be picked.
        ApplyTransformationToSelectedTile(LightSourceColumn1.transform.GetChild(toSelect).gameObject);

        //Do the same for the second column
        int toSelect2 = Random.Range(0, 2);
        ApplyTransformationToSelectedTile(LightSourceColumn2.transform.GetChild(toSelect2).gameObject);

        //Same selection process for the third column
        int toSelect3 = Random.Range(0, 2);
        ApplyTransformationToSelectedTile(LightSourceColumn3.transform.GetChild(toSelect3).gameObject);
        // record the correct positions
        RecordCorrectPositions(toSelect, toSelect2, toSelect3);

    }

    private void ApplyTransformationToSelectedTile(GameObject gameObject)
    {
        // The chosen tile is marked by scaling it to 1.5 on every axis.
        gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }

    //Method to record the correct positions in this controller.
    //This refers to the correct positions so they can be used to move the wisp to the correct position when it ends up on a column.
    public void RecordCorrectPositions(int columnOne, int columnTwo, int columnThree)
    {
        // Indexes 0 to 2 map to columns 1 to 3. Each value is a child index, 0 or 1.
        correctPositions[0] = columnOne;
        correctPositions[1] = columnTwo;
        correctPositions[2] = columnThree;
    }

}
