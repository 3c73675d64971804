/*
 * Keeps a stacking order for draggable objects by giving each one's materials its own render
 * queue, counting up from 3000. The chosen object moves to the top while the others keep their
 * relative order.
 */
using UnityEngine;

public class DragableItemsHandler : MonoBehaviour {


	private const int first_number = 3000;
	private int obj_count;
	private int current_obj_id = -1;

	private int[] render_queue;

	public TouchAndDrag[] ObjectsToHandle;

	// Use this for initialization
	private void Start () {
		init_objects();
	}
	
	public void set_current_object(int id) {
		
		if(id == current_obj_id) {
			return;
		}
		
		if(id >= obj_count) {
			return;
		}
		
		current_obj_id = id;
		
		// Example with three objects at 3000, 3001 and 3002: choosing 0 lowers the other two to
		// 3000 and 3001 and puts object 0 at 3004. id must not be negative.
		for(int i=0; i<obj_count; i++) {
			if(render_queue[i] > render_queue[id]) {
				render_queue[i]--;
				set_render_index(i, render_queue[i]);
			}
		}
		
		render_queue[id] = first_number + obj_count + 1;
		set_render_index(id, render_queue[id]);
	}
	
	private void init_objects() {
		obj_count = ObjectsToHandle.Length;
		render_queue = new int[obj_count];
		for(int i=0; i<obj_count; i++) {
			
			if(ObjectsToHandle[i] == null) {
				continue;	
			}
			
			render_queue[i] = first_number + i; 
			ObjectsToHandle[i].set_id(i, this);
			set_render_index(i, render_queue[i]);
		}
	}
	
	public void set_render_index(int obj_id, int index) {
		var _go = ObjectsToHandle[obj_id].gameObject;
		foreach(Material mat in _go.GetComponent<Renderer>().materials) {
			mat.renderQueue = index;
		}
	}
}
