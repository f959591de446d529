/*
 * At scene start, reads saved player preferences to choose which weapon objects are shown and
 * which of four environment setups (skybox, weather effect, terrain) is enabled. Enviroments
 * groups per-environment textures and a skybox material, but Start reads only the skybox of the
 * entry picked by index. UpdateTerrainTexture moves terrain splat weights from one texture layer
 * to another.
 */
using UnityEngine;
[System.Serializable]
public class Enviroments
{
	public Texture water;
	public Texture stone;
	public Texture enviroment;
	public Texture mountine;
	public Texture tree;
	public Texture mainnormal;

	public Material SkyBox;

}
public class ChangeEnviroment : MonoBehaviour
{
	/// <summary>
	/// Indexed directly by the saved environment value 0 to 3, so it needs at least four entries or
	/// Start throws an IndexOutOfRangeException.
	/// </summary>
	public Enviroments[] AllEnviroment;
	public GameObject snow,
					  rain,
					  cameraMain,
					  leaf,
					  waterfall,
					  rock;

	public GameObject terrain, terrain1,terrain2,terrain3;
  
  public Material water, stone, enviroment, mountain, tree;

	public GameObject gun1, gun2, gun3, gun4;



	void Start()
	{
        // Every optional object starts hidden so that only the ones chosen below end up active.
        leaf.SetActive(false);
        terrain.SetActive(false);
        terrain1.SetActive(false);
        terrain2.SetActive(false);
        terrain3.SetActive(false);

        gun1.GetComponent<MeshRenderer>().enabled=false;
        gun2.SetActive(false);
        gun3.SetActive(false);
        gun4.SetActive(false);
        Debug.Log(PlayerPrefs.GetInt("SelectedHorse"));
		// GetInt returns 0 when the key was never saved, so a first run takes the branch for 0.
		int selectedHorse = PlayerPrefs.GetInt("SelectedHorse");
		if (selectedHorse==3)
		{
           gun1.GetComponent<MeshRenderer>().enabled = true;
		}
		if (selectedHorse==1)
		{
			gun2.SetActive(true);
		}
		if (selectedHorse==0)
		{
         gun3.SetActive(true);
		}
		if (selectedHorse==3)
		{
         gun4.SetActive(true);
		}
        // Clamps the stored value to 0..3 and writes it back, so a stored 5 becomes 3 and selects
        // the last environment.
        if (PlayerPrefs.GetInt("Enviroment")<0)
        {
            PlayerPrefs.SetInt("Enviroment",0);
        }
		if (PlayerPrefs.GetInt("Enviroment")>3)
		 {
            PlayerPrefs.SetInt("Enviroment",3);
         
		 }	
        if (PlayerPrefs.GetInt("Enviroment")==0)
        {
            rain.SetActive(true);
            terrain.SetActive(true);
            cameraMain.GetComponent<Skybox>().material = AllEnviroment[0].SkyBox;
        }
       if (PlayerPrefs.GetInt("Enviroment")==1)
	   {
            if (Camera.main.GetComponent<Skybox>()!=null)
            {
                cameraMain.GetComponent<Skybox>().material = AllEnviroment[1].SkyBox;
                }
				snow.SetActive(true);

				terrain1.SetActive(true);
		  }
        if (PlayerPrefs.GetInt("Enviroment")==2)
        {
            cameraMain.GetComponent<Skybox>().material = AllEnviroment[2].SkyBox;
            terrain2.SetActive(true);
        }
       if (PlayerPrefs.GetInt("Enviroment")==3)
        {
            cameraMain.GetComponent<Skybox>().material = AllEnviroment[3].SkyBox;
            leaf.SetActive(true);
            terrain3.SetActive(true);
        }
    }

    /// <summary>
    /// For each alphamap cell, layer To keeps the larger of the two weights and layer From is
    /// zeroed. For example, From 0.6 and To 0.2 become From 0 and To 0.6, and the edited maps are
    /// written back starting at the origin.
    /// </summary>
    static void UpdateTerrainTexture(TerrainData terrainData, int textureNumberFrom, int textureNumberTo)
       {
          float[,,] splatmapData = terrainData.GetAlphamaps(0, 0, terrainData.alphamapWidth, terrainData.alphamapHeight);
    
         for (int y = 0; y < terrainData.alphamapWidth; y++)
             {
            for (int x = 0; x < terrainData.alphamapHeight; x++)
                  {
            splatmapData[y, x, textureNumberTo] = Mathf.Max(splatmapData[y, x, textureNumberFrom],
                                                            splatmapData[y, x, textureNumberTo]);

            splatmapData[y, x, textureNumberFrom] = 0;
            }
            }
          terrainData.SetAlphamaps(0, 0, splatmapData);
        }

}
