/// <summary>
/// Fills the list of objects to find, either as names in TextMeshes or as black silhouettes of the
/// objects' sprites. Assign_Display_List needs Start to have found the parent ObjectsInitializer
/// first. It shows as many objects as there are slots, records each one's slot in place_index, and
/// activates it. The rest are counted in remaining_Objects; ReAssign puts the next one into a freed
/// slot, or blanks the slot once none are left.
/// </summary>
[System.Serializable]
public class hidden_object_name : UnityEngine.MonoBehaviour {
	public DisplayTypes DisplayType;
	int total_Objects;
	int InUse_Objects;
	int remaining_Objects;
	public float silhouetteScale = 1;
	public UnityEngine.GameObject[] line_list;
	public UnityEngine.TextMesh[] names;
	public UnityEngine.TextMesh[] names_text;
	public UnityEngine.GameObject[] images_list;
	[System.NonSerialized]
	public static UnityEngine.GameObject returnimage;
	int index;
	int index_silhouette;
	public int count_objects_assigned;
	ObjectsInitializer object_initializer;
	public UnityEngine.GameObject obj_to_choose;
	public void Start () {
		object_initializer = (ObjectsInitializer) GetComponentInParent(typeof(ObjectsInitializer));
	}
	public void Assign_Display_List () {
		if (object_initializer.Hidden_objects != null) {
			total_Objects = object_initializer.objects_num;
			if (DisplayType == DisplayTypes.regular) {
				assign_text_length();
				perform_assigning_texts();
			} else if (DisplayType == DisplayTypes.silhouette) {
				assign_silhouette_length();
				perform_assigning_silhouette();
			} else DisplayType = DisplayTypes.regular;				
		}				
	}	
	private void perform_assigning_silhouette () {
		for (int i = 0; i < InUse_Objects; i++) {
			assign_Silhouette_objects(object_initializer.Hidden_objects[i], i);
 			// A null entry still has its slot cleared above, but it is never indexed or activated.
 			if (object_initializer.Hidden_objects[i] != null) {
				Assign_activeObject_index_val(object_initializer.Hidden_objects[i], i);
				Activate_activeObject(object_initializer.Hidden_objects[i]);
			}
		}
	}
	private void perform_assigning_texts () {
		for (int i = 0; i < InUse_Objects; i++) {
			assign_name(object_initializer.Hidden_objects[i], i);
			if (object_initializer.Hidden_objects[i] != null) {
				Assign_activeObject_index_val(object_initializer.Hidden_objects[i], i);
				Activate_activeObject(object_initializer.Hidden_objects[i]);
			}
		}
	}
	private void assign_Silhouette_objects (ActiveObject @object, int index) {
		if (@object == null) {
			(images_list[index].GetComponent<UnityEngine.Renderer>() as UnityEngine.SpriteRenderer).enabled = false;
		}
		else {
			images_list[index].transform.localScale = UnityEngine.Vector3.one * silhouetteScale;
			(images_list[index].GetComponent<UnityEngine.Renderer>() as UnityEngine.SpriteRenderer).sprite = (@object.GetComponent<UnityEngine.Renderer>() as UnityEngine.SpriteRenderer).sprite;
			UnityEngine.Vector2 size;
			// Dividing the world bounds by 150 and then the scale by the larger side fits the
			// silhouette to a fixed box while keeping its aspect ratio; for example, bounds of 300
			// by 150 give size 2 by 1, so a scale of 1 becomes 0.5 on both axes.
			size.x = @object.GetComponent<UnityEngine.Renderer>().bounds.size.x/150;
			size.y = @object.GetComponent<UnityEngine.Renderer>().bounds.size.y/150;
			UnityEngine.Vector3 scale = images_list[index].transform.localScale;
			if (size.x > size.y) {
				scale.x = scale.x / size.x;
				scale.y = scale.y / size.x;				
			} else {
				scale.x = scale.x / size.y;
				scale.y = scale.y / size.y;
			}			
			images_list[index].transform.localScale = scale;
			(images_list[index].GetComponent<UnityEngine.Renderer>() as UnityEngine.SpriteRenderer).color = UnityEngine.Color.black;
		}			
	}	
	private void assign_silhouette_length () {
		// Slots in use are the smaller of the object count and the slot count; for example, 12
		// objects and 8 images use 8 and leave 4 remaining. remaining_Objects is set only when
		// there are more objects than slots.
		if (total_Objects <= images_list.Length) {
			InUse_Objects = total_Objects;
		} else {
			remaining_Objects = total_Objects - images_list.Length;
			InUse_Objects = total_Objects - remaining_Objects;
		}
	}
	private void assign_name (ActiveObject obj, int index) {
		if (obj == null) {
			names[index].text = string.Empty;
		} else {
			names[index].text = obj.name;
		}
	}
	private void Assign_activeObject_index_val (ActiveObject obj, int index_val) {
		obj.place_index = index_val;
	}
	private void assign_text_length () {
		if (total_Objects <= names_text.Length) {
			InUse_Objects = total_Objects;
		} else {
			remaining_Objects = total_Objects - names_text.Length;
			InUse_Objects = total_Objects - remaining_Objects;
		}
		// names keeps only the first InUse_Objects TextMeshes from names_text; the silhouette path
		// never rebuilds it.
		names = new UnityEngine.TextMesh[InUse_Objects];
		for (int i = 0; i < InUse_Objects; i++) names[i] = names_text[i];
	}
	public void ReAssign (int index) {
	    // Hidden_objects[InUse_Objects] is the next object not yet shown, because the first
	    // InUse_Objects entries are already placed; taking it raises InUse_Objects, so with 8 in
	    // use the ninth object goes into the freed slot.
	    if (remaining_Objects >= 1) {
			if (DisplayType == DisplayTypes.silhouette) assign_Silhouette_objects(object_initializer.Hidden_objects[InUse_Objects], index);
			else assign_name(object_initializer.Hidden_objects[InUse_Objects], index);
			Assign_activeObject_index_val(object_initializer.Hidden_objects[InUse_Objects], index);
			Activate_activeObject(object_initializer.Hidden_objects[InUse_Objects]);
			remaining_Objects--;
			InUse_Objects++;
		} else {
			if (DisplayType == DisplayTypes.silhouette) assign_Silhouette_objects(null, index);
		    else assign_name(null, index);
		}
    }   
	private void Activate_activeObject (ActiveObject @object) {
		@object.Activate(true);
	}
	/// <summary>
	/// Ignores its argument and returns the obj_to_choose field.
	/// </summary>
	public UnityEngine.GameObject Get_Object_to_Choose (ActiveObject @object) {
		return obj_to_choose;
	}	
	public void Main () {}
}
