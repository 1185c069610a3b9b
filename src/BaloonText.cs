/*
 * Fades this object's GUIText material to transparent white while moving the object up 0.1 units,
 * both over _Duration seconds. Start places the fade and move on a new helper GameObject, runs
 * them together, then calls a callback. The callback destroys the helper and then this object.
 */
using UnityEngine;

public class BaloonText : MonoBehaviour {
	
	private GameObject mAnimationObj;
	public float _Duration = 1.0f; 
	
	// Use this for initialization
	void Start () {
			if(mAnimationObj != null)
			{
				StopAllActions();
			}
			
			mAnimationObj = new GameObject();
			mAnimationObj.name = "Animation Object";
			
			CChangeColorMat changeColor = mAnimationObj.AddComponent<CChangeColorMat>();
			// The target colour is white with alpha 0, so the text ends up invisible.
			changeColor.actionWith(gameObject.GetComponent<GUIText>().material, new Color(1,1,1,0), _Duration);
			
			CMoveTo move_to = mAnimationObj.AddComponent<CMoveTo>();
			move_to.actionWith(gameObject, gameObject.transform.position + new Vector3(0, 0.1f, 0), _Duration);
			
			CSpawnAction spawnAnim = mAnimationObj.AddComponent<CSpawnAction>();
			// The spawn action runs the fade and the move at the same time.
			spawnAnim.actionWithActions(changeColor, move_to);
			
			CCallFunc done = mAnimationObj.AddComponent<CCallFunc>();
			done.actionWithCallBack(onActioncomplete);
			
			CSequence actions = mAnimationObj.AddComponent<CSequence>();
			// The sequence starts the callback only after the spawn step finishes.
			actions.actionWithActions(spawnAnim, done);
			
			actions.runAction();
	}
	
	private void StopAllActions ()
	{
		if(mAnimationObj != null)
		{
			Destroy(mAnimationObj);
			mAnimationObj = null;
		}
	}
	
	/// <summary>
	/// The helper is destroyed first; it would not be removed with this object because it is a
	/// separate root GameObject.
	/// </summary>
	private void onActioncomplete()
	{
		StopAllActions();
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
