using UnityEngine;



/// <summary>
/// Serializable so that message lists can be filled in from the Inspector.
/// </summary>
[System.Serializable]
public class ObjectsInitializer : MonoBehaviour
{
	public LevelTypes LevelType;
	public int objects_num;
	public ActiveObject[] Hidden_objects;
	public InActiveObject[] InActive_Objects;
	public GameObject object_to_choose;
	public hidden_object_name_UI_test name_assigner;

	
	//the number of objects to find - 8 by default
	public ObjectsInitializer ()
	{

		// This is only a default: Unity overwrites it with the serialized Inspector value after
		// construction.
		this.objects_num = 8;
		
	}


	// INITIALIZE AND ASSIGN THE OBJECT TO FIND AFTER THEY WERE GENERATED
	public new void Awake()
	{

		Camera.main.gameObject.AddComponent<CameraZoom>(); // ADD THE CAMERA ZOOM SCRIPT TO ALLOW PINCH ZOOM IN AND ZOOM OUT
		// Zoom is allowed only on regular levels. Other types disable it right after the component
		// is added.
		if (this.LevelType!=LevelTypes.regular)
			Camera.main.gameObject.SendMessage("DisableZoom");
	}

	public new void Start ()
	{

		Initialize_and_Assign();
		
	}

	void Initialize_and_Assign ()
	{

 
		// FIND ALL THE ACTIVE OBJECTS deactivated ones wont be included
		Component[] AllHiddenObjects = GetComponentsInChildren ( typeof(ActiveObject));
		
		GameManager game_manager;
		

		int saved_stars;
		

		
		// is the objects number to find more than the objects available ?
		if ( objects_num<AllHiddenObjects.Length)
		{
			
			// if yes , requests the max of number available
			game_manager=FindObjectOfType(typeof(GameManager)) as GameManager;
			// The key joins the scene and level numbers, so scene 2, level 3 gives "star value23".
			// The saved float is truncated and added to the count, up to the available objects.
			saved_stars =(int) PlayerPrefs.GetFloat("star value"+game_manager.scene_no.ToString()+game_manager.level_no.ToString(),0.0f);
			objects_num=System.Math.Min(objects_num+saved_stars, AllHiddenObjects.Length);
		}
		else
			// if there is no enough objects in the scene or the same number of objects as requested
			objects_num=AllHiddenObjects.Length;

		Component[] AllInActive_Objects = null;
		
		// if there is a spotthediff type find the inactive object to destroy it later
		if ( LevelType==LevelTypes.SpotTheDiff)
		    AllInActive_Objects = GetComponentsInChildren ( typeof(InActiveObject));  




		// The name list UI is used only outside SpotTheDiff, so it stays unset there.
		if ( LevelType!=LevelTypes.SpotTheDiff)
		    // managing the names displayed in the DisplayList
		    name_assigner= FindObjectOfType(typeof(hidden_object_name_UI_test)) as hidden_object_name_UI_test;
			
		 
		// check if the requested number ,is not more than the actual number of objects, And initialize the array of the object to find
		if ( check_required_objects ( AllHiddenObjects))
			// setting the initial objects to find 
			{
	
			((GameManager)FindObjectOfType( typeof (GameManager))).objectsToFind = objects_num ;
			Hidden_objects = new ActiveObject[objects_num];
		
			// to create hint object
			if ( LevelType==LevelTypes.SpotTheDiff)
				InActive_Objects=new InActiveObject[ objects_num];
						
			
			
			
			// NOW select randomly the number of elements requested + if there is a spotthediff type search for the corresponding elements and deactivate the inactive ones
			for ( int i=0;i<objects_num;i++)
			{
				ActiveObject temp_choice =  AllHiddenObjects[ Random.Range(0, AllHiddenObjects.Length)] as ActiveObject;
				
				// Keeps drawing until an unchosen object comes up, so no object fills two slots.
				while ( temp_choice.IsChosen())
					temp_choice = AllHiddenObjects[ Random.Range(0, AllHiddenObjects.Length)] as ActiveObject;
				
				
				
				
				if (LevelType==LevelTypes.SpotTheDiff)
				{
					for ( int z=0;z<AllInActive_Objects.Length;z++)
					{
						// Counterparts are matched by GameObject name. The sprite stays hidden
						// until ActiveObjectCollected shows it again.
						if (AllInActive_Objects[z].name==temp_choice.name)
						{
							
							InActive_Objects[i]= AllInActive_Objects[z] as InActiveObject;
							((SpriteRenderer)InActive_Objects[i].gameObject.GetComponent(typeof(SpriteRenderer))).enabled=false;
						}
						
						
						
					}
					
					// Moves the active object to its counterpart's position. Both share slot index
					// i, which the collect methods use.
					temp_choice.Choose(InActive_Objects[i].gameObject.transform.position);
					temp_choice.Activate(true);
					temp_choice.place_index=i;
					InActive_Objects[i].Activate(true);
					InActive_Objects[i].place_index=i;
					((Collider2D)InActive_Objects[i].GetComponent(typeof(Collider2D))).enabled=true;
					
					
					
				}
				else
				
					
					temp_choice.Choose(name_assigner.Get_Object_to_Choose(temp_choice));
		
				Hidden_objects[i]=temp_choice;
				
				
				
			}
			
			if ( LevelType!=LevelTypes.SpotTheDiff)
			 name_assigner.Assign_Display_List();
	
		}
	}
	
	
	//DESTOYING OBJET FOUND AND CALLING GAMEMANAGER TO REPORT THE OBJECT FOUND
	public void  InActiveObjectCollected ( int index)
	{
		
		GameManager gm = FindObjectOfType( typeof (GameManager))as GameManager;
		
		
		// Reports the object before destroying it. Destroy here removes only the ActiveObject
		// component, not its GameObject.
		gm.ObjectFound(Hidden_objects[index]);				
		Destroy(Hidden_objects[index]);
	}
	
	
	public void  ActiveObjectCollected ( int index)
	{
		// Other level types refill the name slot. SpotTheDiff shows the counterpart hidden during
		// setup.
		if (LevelType!=LevelTypes.SpotTheDiff)
			name_assigner.ReAssign(index);
		else
			((SpriteRenderer)InActive_Objects[index].gameObject.GetComponent(typeof(SpriteRenderer))).enabled=true;
			
	}
	
	
	/// <summary>
	/// Returns true only when enough objects exist and a GameManager is present. Otherwise it logs
	/// an error.
	/// </summary>
	private bool check_required_objects ( Component[] AllHiddenObjects ) 
	{
		
		bool run = false;
		
		if (AllHiddenObjects.Length >= objects_num)
		{
			
			if ((GameManager)FindObjectOfType( typeof (GameManager)))
				run=true;
			else
			{
				Debug.LogError("*GameManager* script not found");
				run = false;
			}
			
		}
		else
		{
			Debug.LogError("Something wrong with quantity of objects: \n  Hidden objects:  found-"+AllHiddenObjects.Length +", requested-"+objects_num);
			run = false;
		}
		
		return run;
	}
	

}
