/*
 * Save-game list screen. On Start it lays out three header columns in viewport units, loads the
 * saves through SaveManager.StartLoadRequest and creates a copy of a GUIText prefab for each save
 * in the id and save-time columns. OnGUI draws a ClearAll button and, for each save, a button
 * labelled with the game name that passes that save's level name and level data to
 * GameManager.SetLoadDataLevel. m_count is fixed in Start, so the loops use the count loaded at
 * that time.
 */
using TELSALIA;
using UnityEngine;
public class ShowGameList : MonoBehaviour
{
    public Transform m_idGameObject;
    public Transform m_dataPrefab;
    public Transform m_gameListGameObject;
    public Transform m_timeGameObject;
    /// <summary>
    /// Starting column position as viewport fractions, from 0 to 1.
    /// </summary>
    float x = 0.1f;
    float y = 0.9f;
    public Vector3[] m_headerPos;
    Vector3[] m_dataPos;
    float m_screenWidth;
    float m_screenHeight;
    GSFinalSaveData m_gsSaveData;
    SaveManager m_saveManager;
    bool m_isDisplay;
    SaveData _saveData;
    int m_count;
    string m_loadLevelName;
    LevelData m_loadLevelData;
    GameManager m_gameManager;

    void Start()
    {
        SetPosition();
        m_saveManager = GameManager.saveManager;
        m_gameManager = GameManager.gameManager;
        m_gsSaveData = m_saveManager.StartLoadRequest();
        Debug.Log("Total Data aaaaaaaaaaaaaaaaaaaaaaaa :" + m_gsSaveData.Count());
        m_count = m_gsSaveData.Count();
        DisplayLoadData();

    }

    void SetPosition()
    {
        m_headerPos = new Vector3[3];
        m_screenWidth = Screen.width;
        m_screenHeight = Screen.height;
        // Columns sit at x 0.1, 0.4 and 0.7, all at y 0.9. x is a field, so each call continues
        // from where the last call ended.
        m_headerPos[0] = new Vector3(x, y, 0);
        x += 0.3f;
        m_headerPos[1] = new Vector3(x, y, 0);
        x += 0.3f;
        m_headerPos[2] = new Vector3(x, y, 0);

    }


    void HeaderDisplayList()
    {
        m_idGameObject.localPosition = m_headerPos[0];
        m_idGameObject.guiText.text = "Id";
        m_gameListGameObject.localPosition = m_headerPos[1];
        m_gameListGameObject.guiText.text = "GameList";
        m_timeGameObject.localPosition = m_headerPos[2];
        m_timeGameObject.guiText.text = "Date/Time";

    }

    void DataDisplayList()
    {
        HeaderDisplayList();
        ShowId();
        ShowSavedGameList();
        ShowSaveTimeList();
    }

    void ShowId()
    {
        Vector3 tempPos = m_headerPos[0];
        // Each row sits 0.12 below the one before: 0.78, 0.66, 0.54 and so on. From the eighth row
        // on, y is below 0.
        for(int i = 0; i < m_count; i++)
        {
            float tempY = tempPos.y;
            tempY -= 0.12f;
            tempPos.y = tempY;
            if (m_gsSaveData.Count() > 0)
            {
                // The prefab's own text is set before each Instantiate so the new copy takes it;
                // the prefab keeps the last value.
                m_dataPrefab.guiText.guiText.text = m_gsSaveData._listGameSaveData[i].GetSaveId().ToString();
            }
            else
            {
                m_dataPrefab.guiText.guiText.text = " ";
            }
            Instantiate(m_dataPrefab, tempPos, m_dataPrefab.rotation);
        }
    }

    void ShowSavedGameList()
    {

        // Only sets the flag; the game names are drawn as buttons in OnGUI.
        m_isDisplay = true;
    }

    void ShowSaveTimeList()
    {
        Vector3 tempPos = m_headerPos[2];
        for (int i = 0; i < m_count; i++)
        {
            float tempY = tempPos.y;
            tempY -= 0.12f;
            tempPos.y = tempY;
            if (m_gsSaveData.Count() > 0)
            {
                m_dataPrefab.guiText.guiText.text = m_gsSaveData._listGameSaveData[i].GetSaveTime().ToString();
            }
            else
            {
                m_dataPrefab.guiText.guiText.text = " ";
            }
            Instantiate(m_dataPrefab, tempPos, m_dataPrefab.rotation);
        }
    }

    void OnGUI()
    {
        // Buttons are placed a third of the way across the screen, starting at y 85 and 50 px
        // apart, so the third save sits at 185.
        float ScrCenter = m_screenWidth / 3;
        string buttonLabel = "New Gamebutton";
        float togglePos = 85;
        if (GUI.Button(new Rect(20, 10, 150, 50), "ClearAll"))
        {
            m_saveManager.ClearAll();
            // m_gsSaveData is the list returned by the load, so it is cleared here as well; once
            // its Count is 0, the save buttons stop drawing.
            m_gsSaveData.ClearAll();
        }
        if (m_gsSaveData.Count() > 0)
        {
            for (int i = 0; i < m_count; i++)
            {
                buttonLabel = m_gsSaveData._listGameSaveData[i].GameName;
                // These fields are overwritten for every button on every GUI pass, so a click uses
                // the values of the button just drawn.
                m_loadLevelName = m_gsSaveData._listGameSaveData[i].m_levelName;
                m_loadLevelData = m_gsSaveData._listGameSaveData[i].m_levelData;
                if (GUI.Button(new Rect(ScrCenter, togglePos, 150, 20), buttonLabel))
                {
                    m_gameManager.SetLoadDataLevel(m_loadLevelName,m_loadLevelData);
                    Debug.Log("StartLoatReuest and show the Level Name : " + m_loadLevelName);
                }
                togglePos += 50;
            }

        }
    }

    public void DisplayLoadData()
    {
        DataDisplayList();
    }
}
