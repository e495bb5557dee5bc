/*
 * Turns the dungeon's button clicks into sound effects and calls on the DungeonControllScript and
 * DungeonSomeEvents components of the same GameObject. Every click handler does nothing while the
 * controller's AnimationOn is true, so input cannot start a second walk, menu or event
 * mid-animation. The Advent methods show or hide single event buttons, and AllCommentButtonErase,
 * called at the start of every walk, hides all three.
 */
using UnityEngine;
using UnityEngine.UI;

public class DungeonButtonControll : MonoBehaviour {

		public Image menu;
		public Image rightArrow;
		public Image leftArrow;
		public Image uncle;
		public Image juel;
		public Image lake;
		private DungeonControllScript mainCtl;
		private DungeonSomeEvents eventCtl;

        public DungeonButtonControll()
        {
        }

		/// <summary>
		/// Menu, arrow and juel images get a zero-alpha color, and the uncle, juel and lake buttons
		/// start disabled until an event shows them.
		/// </summary>
		void Awake () {
				menu.color = new Color(0,0,0,0);
				rightArrow.color = new Color(0,0,0,0);
				leftArrow.color = new Color(0,0,0,0);
				juel.color = new Color(0,0,0,0);
				uncle.enabled = false;
				juel.enabled = false;
				lake.enabled = false;
				mainCtl = gameObject.GetComponent<DungeonControllScript>();
				eventCtl = GetComponent<DungeonSomeEvents>();
		}
		
		void Start () {
				
		}
		
		void Update () {
				   		
		}


		public void ClickAds(){
				if(!mainCtl.AnimationOn){
						Sounds.SEselectA();
						mainCtl.StartCoroutine("ToAds");
				}
		}

	    public void ClickMenu(){
				print ("しかしなあ");
				if(!mainCtl.AnimationOn){
						Sounds.SEmenu();
						mainCtl.StartCoroutine("ToMenu");
				}
		}

	    public void ClickRightArrow(){
				if(!mainCtl.AnimationOn){
						Sounds.SEselectA();
						mainCtl.WalkAhead();
				}
		}

	    public void ClickLeftArrow(){
				if(!mainCtl.AnimationOn){
						Sounds.SEselectA();
						mainCtl.WalkBack ();
				}
		}

	    public void ClickUncle(){
				if(!mainCtl.AnimationOn){
						Sounds.SEequip();
						// Hiding the button before starting the event keeps the same event from
						// being triggered twice by a second click.
						UncleButtonAdvent (false);
						eventCtl.UncleEvent();
				}
		}

	    public void ClickJuel(){
				if(!mainCtl.AnimationOn){
						Sounds.SEjuel();
						JuelButtonAdvent (false);
						eventCtl.JuelEvent ();
				}
		}

	    public void ClickLake(){
				if(!mainCtl.AnimationOn){
						Sounds.SElake();
						LakeButtonAdvent(false);
						StartCoroutine (eventCtl.LakeEvent());
				}
		}

		public void UncleButtonAdvent(bool advent){
				uncle.enabled = advent;
		}

		public void JuelButtonAdvent(bool advent){
				juel.enabled = advent;
		}

		public void LakeButtonAdvent(bool advent){
				lake.enabled = advent;
		}

		public void AllCommentButtonErase(){
				uncle.enabled = false ;
				juel.enabled = false;
				lake.enabled = false;
		}


}
