using UnityEngine;

public class globalFundsScript : MonoBehaviour {
	public		TextMesh		f;
	public		TextMesh		b;
	private		int				funds;
	private		int				bullion;
	private		persistentScript ps;

	// Use this for initialization
	void Start () {
		ps = GameObject.FindGameObjectWithTag("playManager").GetComponent<persistentScript>();
		updateText();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	// Updates the two texts to display new values correctly
	public void updateText() {
		f.text = formatAmount( ps.globalFunds );
		b.text = formatAmount( ps.bullion );
		
		if( ps.globalFunds < 0 ) {
			f.color = new Color32( 255, 0, 0, 255 );
		} else {
			f.color = new Color32( 4, 123, 4, 255 );
		}
	}
	
	// Format the amounts with k's and m's etc.
	public string formatAmount( int amount ) {
		// The sign is handled separately, so -25000 formats as "-25K".
		bool negative	=	amount < 0;
		amount			=	Mathf.Abs(amount);
		
		string s;
		
		if( amount < 10000 ) {
			s = amount.ToString();
		} else if( amount < 1000000) {
			// Integer division truncates, so 15999 shows as "15K"; amounts below 10000 are shown
			// in full.
			s = ( amount / 1000 ).ToString() + "K";
		} else if( amount < 1000000000 ) {
			s = ( amount / 1000000 ).ToString() + "M";
		} else {
			s = (amount / 1000000000).ToString() + "B";
		}
		
		if( negative ) {
			s = "-" + s;
		}
		
		return s;
	}
}
