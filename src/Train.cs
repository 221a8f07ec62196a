/*
 * Builds a train of random type with a front sprite, a speed and a line of pooled TrainBody cars
 * parented to it, all moving left at one speed. Each frame it checks whether the last car has
 * passed the camera's left edge. When it has, it deactivates and unparents every car, deactivates
 * itself and adds its car count to the score. Init must run before Update, since Recycle reads
 * lastBody.
 */
using UnityEngine;

public class Train : Body2dEntity {

	public TrainBody lastBody { get; private set;}
	private int count = 0;
 
	public enum Type {slow,normal,fast};

	public Type TrainType{get;private set;}
	public void Init(){	
		// The integer Range excludes its maximum, so this picks one of the three Type values.
		TrainType = (Train.Type)Random.Range(0,3);

		Sprite cSprite = null;
		Sprite bSprite = null;
		float speed = 0;

		switch(TrainType){
		case Type.slow: 
			// Slow trains use a fixed speed range of 4 to 5. The other types read theirs from
			// Constants, and sprite-name indices 0 to 2 follow the Type order.
			speed = Random.Range(4f,5f); cSprite = ResourcesManager.instance.GetSprite(Constants.TrainNameSet[0]); bSprite = ResourcesManager.instance.GetSprite(Constants.TrainBodyNameSet[0]);
			break;
		case Type.normal: 
			speed = Random.Range(Constants.NORMAL_TRAIN_SPEED_MIN,Constants.NORMAL_TRAIN_SPEED_MAX); cSprite = ResourcesManager.instance.GetSprite(Constants.TrainNameSet[1]); bSprite = ResourcesManager.instance.GetSprite(Constants.TrainBodyNameSet[1]);
			break;
		case Type.fast: 
			speed = Random.Range(Constants.FAST_TRAIN_SPEED_MIN,Constants.FAST_TRAIN_SPEED_MAX); cSprite = ResourcesManager.instance.GetSprite(Constants.TrainNameSet[2]); bSprite = ResourcesManager.instance.GetSprite(Constants.TrainBodyNameSet[2]);
			break;	
		}

		spRenderer.sprite = cSprite;
		movementStats.moveSpeed = speed;


		int bodyLength = (int)Random.Range(Constants.TRAIN_BODY_MIN,Constants.TRAIN_BODY_MAX);
		// count includes the front unit, so three cars add 4 to the score.
		count = bodyLength + 1;

		for(int i = 0; i < bodyLength;i++){
			var train_body = ObjectPool.GetPooledObj(ObjectPool.instance.TrainBodyPool);
			var t = train_body.GetComponent<TrainBody>();
			
			// With the train at x 0, front width 2 and car width 1, the cars centre at 1.5, 2.5
			// and 3.5.
			t.SetPosition(position.x + sprite_width /2 + i*t.sprite_width + t.sprite_width/2 ,position.y);


			t.transform.parent = transform;
			t.spRenderer.sprite = bSprite;
			t.body2d.velocity = -Vector2.right * movementStats.moveSpeed;
			// Recycle tests this rightmost car to tell when the whole train is off screen. With
			// zero cars it is not reassigned.
			if(i == bodyLength - 1) lastBody = t;
		}

	}

	void FixedUpdate(){
		// Velocity is overwritten, not added to, each physics step, holding the train at moveSpeed
		// to the left.
		body2d.velocity = -Vector2.right * movementStats.moveSpeed;
	}


	void Update(){
		Recycle();
	}

	private void Recycle(){
		// The last car counts as gone once it is more than its own width beyond the left
		// half-width.
		if(lastBody.position.x <  -CameraController.instance.WIDTH_HALF - lastBody.sprite_width)
		{
			// Counts down because unparenting removes each child from the list, which would shift
			// the higher indices.
			for(int i = transform.childCount - 1; i >= 0; i--){
				transform.GetChild(i).gameObject.SetActive(false);
				transform.GetChild(i).parent = null;
			}
			gameObject.SetActive(false);
			ScoreManager.instance.UpdateScore(count);
		}
	}


}
