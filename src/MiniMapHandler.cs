/*
 * While the game state is ONAREA, each late update projects one enemy into screen space. It hides
 * the edge marker when the enemy is visible. Otherwise it moves the marker to where the line from
 * the screen centre towards the enemy crosses the screen border. The angle of that line picks
 * which border to intersect, and the crossing point is divided by the screen size before it
 * becomes the marker's position.
 */
using UnityEngine;
using System.Collections;

public class MiniMapHandler : MonoBehaviour {

	public GameObject mg_Player;
	public GameObject mg_Enemy;
	public GameObject mg_EnemyIndicator;

	Vector2 v_centerPos;

	ArrayList _arrEnemyIndicator;

	void Start ()
	{
		v_centerPos = new Vector2 (Screen.width / 2f, Screen.height / 2f);

		if (mg_Player == null)
		{
			mg_Player = GameObject.Find ("MainCharacter");
		}
	}

	void LateUpdate ()
	{
		if (StaticVariables.mGameState == e_GAME_UI_STATE.ONAREA)
			updateEnemyPosition ();
	}

	void updateEnemyPosition()
	{
		Vector3 screenPos = Camera.main.WorldToScreenPoint (mg_Enemy.transform.position);
		if (isOnScreen (screenPos)) {

			if(mg_EnemyIndicator.activeInHierarchy)
			{
				mg_EnemyIndicator.SetActive(false);
			}
			return;
		}

		if (!mg_EnemyIndicator.activeInHierarchy) {
			mg_EnemyIndicator.SetActive(true);
		}

		// calculate the angle of center and enemy
		float angle = Mathf.Atan2 (screenPos.y - (v_centerPos.y), screenPos.x - (v_centerPos.x)) * Mathf.Rad2Deg;
		// Atan2 gives -180 to 180 degrees; the shift maps this to 0 to 360, with 0 pointing right
		// and 90 pointing up.
		if (angle < 0) {
			angle += 360;
		}

		//calculate ratio
		float ratio = 0;
		if (Screen.width > Screen.height) {
			ratio = (float)Screen.width / Screen.height;
		} else {
			ratio = (float)Screen.height / Screen.width;
		}
		// For a 1920×1080 screen, ratio is about 1.78 and degree is about 129.6, so degree/4 is
		// about 32.4. That gives right below 32.4°, top below 147.6°, left below 212.4° and bottom
		// below 327.6°. Angles of 327.6° and above keep edgepoint 0, the right border.
		float degree = 360 / (ratio + 1);

		int edgepoint = 0;
		if (angle < degree / 4) {
			edgepoint = 0;
		} else if (angle < 180 - degree / 4) {
			edgepoint = 1;
		} else if (angle < 180 + degree / 4) {
			edgepoint = 2;
		} else if (angle < 360 - degree / 4) {
			edgepoint = 3;
		}

		Vector3 viewpos = intersect (edgepoint, v_centerPos, screenPos);
		viewpos.x /= Screen.width;
		viewpos.y /= Screen.height;

		mg_EnemyIndicator.transform.position = viewpos;
	}

	bool isOnScreen(Vector3 inputPos)
	{
		// A negative z means the point is behind the camera, and that counts as off screen.
		if (inputPos.x > Screen.width ||
		    inputPos.x < 0 ||
		    inputPos.y < 0 ||
		    inputPos.y > Screen.height ||
			inputPos.z < 0)
				return false;

		return true;
	}

	Vector3 intersect(int edgepoint, Vector3 line2point1, Vector3 line2point2)
	{
		// Each index holds one border in the form a·x + b·y = c: 0 is x = width, 1 is y = height,
		// 2 is x = 0 and 3 is y = 0, matching the edgepoint sectors.
		float[] a = {-Screen.height, 0, Screen.height, 0}; // the A of line
		float[] b = {0, -Screen.width, 0, Screen.width}; // the B of line
		float[] c = {-Screen.width*Screen.height, -Screen.width*Screen.height, 0 , 0}; // the C of line

		//Line2
		float a2 = line2point2.y - line2point1.y;
		float b2 = line2point1.x - line2point2.x;
		float c2 = a2*line2point1.x + b2*line2point1.y;

		// Cramer's rule on the two line equations gives the crossing point.
		float det = a[edgepoint]*b2 - a2*b[edgepoint];
			return new Vector3((b2*c[edgepoint]-b[edgepoint]*c2)/det,(a[edgepoint]*c2-a2*c[edgepoint])/det,0);
	}

	void UpdateMinimapPositionBasedOnDistanceBetweenEnemyAndPlayer ()
	{
	}

	/// <summary>
	/// Grows a pool of indicator copies up to iTotalEnemies. A smaller or equal count leaves the
	/// pool as it is.
	/// </summary>
	void CheckforTotalEnemies(int iTotalEnemies)
	{
		if (_arrEnemyIndicator == null) {
			_arrEnemyIndicator = new ArrayList();
			for (int i = 0; i < iTotalEnemies; i++) {
				GameObject _obj = Instantiate(mg_EnemyIndicator);
				_obj.transform.localPosition = new Vector3(0,0,1);
				_arrEnemyIndicator.Add(_obj);
			}
		}
		else if (iTotalEnemies > _arrEnemyIndicator.Count) {
			int _toadd = iTotalEnemies - _arrEnemyIndicator.Count;
			for (int i = 0; i < _toadd; i++) {
				GameObject _obj = Instantiate(mg_EnemyIndicator);
				_obj.transform.localPosition = new Vector3(0,0,1);
				_arrEnemyIndicator.Add(_obj);
			}
		}
		else {
		}

	}
}
