using UnityEngine;

/// <summary>
/// Swaps the reference atlas for an SHD or HD prefab from Resources, chosen by screen width.
/// </summary>
public class ResolutionSwitchControllerSurvival : MonoBehaviour 
{
	
	public UIAtlas ReferenceAtlas;	
	public string HDAtlasName;
	public string SHDAtlasName;
	public GameObject ReplacementAtlas;
	public bool disableInEditor = true;
	
	
	public int HDResolutionCutOff = 960;
	public int SHDResolutionCutOff = 2048;
	
	void Awake () 
	{
		//si esta el disableInEditor on y es en editor, desactivo
		if (disableInEditor && Application.isEditor) {
			// In the editor with disableInEditor set, the reference atlas is left as it is.
			return;
		}
		
		int screenHeight = Screen.height;
		int screenWidth = Screen.width;
		
			///SHD PARA PANTALLAS RETINA
		if (screenWidth >= SHDResolutionCutOff) {
			
			ReplacementAtlas = (Resources.Load ("GUI/SHD/" + SHDAtlasName) as GameObject);
			Debug.Log("Setting texture to SHD");
		}
			
			///HD PARA NO RETINA
		else if (screenWidth >= HDResolutionCutOff) {
			ReplacementAtlas = (Resources.Load ("GUI/HD/" + HDAtlasName) as GameObject);
			Debug.Log("Setting texture to HD");
		}
			
		else {
			
			// Below the HD cut-off the HD atlas is still loaded; only the log message differs.
			ReplacementAtlas = (Resources.Load ("GUI/HD/" + HDAtlasName) as GameObject);
			Debug.Log("Setting texture to SD");
		}
		
		// reemplaza la referencia del atlas
		ReferenceAtlas.replacement = ReplacementAtlas.GetComponent<UIAtlas>(); 
		
	}
}
