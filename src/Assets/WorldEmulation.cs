/*
 * Streams randomly chosen object layouts ahead of the main camera by recycling objects created
 * once in Start. Start builds a fixed pool per prefab, fills a table of 33 layouts that each list
 * offsets per object type, and sets a trigger point ahead of the camera. When the camera passes
 * that point, Update has returnRes give the older of two layout slots back to the pools, then has
 * getRes pop objects to build a new layout further ahead, so the two entries of getResIndex
 * alternate. Both helpers work on the slot named by returnResIndex and share the lastFree counters
 * as stack tops, so every pop in getRes needs a matching push in returnRes. startGame and
 * resetOnly empty both slots, rebuild the first layout through setFirstPanels and reset the
 * extra-life star that Update shows every 700 session points.
 */
using UnityEngine;
using UI  = UnityEngine.UI;

public class WorldEmulation : MonoBehaviour {
	/// <summary>
	/// Number of instances created for every pooled prefab except the black holes, which get 6. Two
	/// layouts are out at once, so each pool must cover the two largest layouts of its type; for
	/// the bonus objects those need 6 and 5, which is 11 of the 12.
	/// </summary>
	private const int POOL_SIZE = 12;
	/// <summary>
	/// Points step for the extra-life star: Update shows it when the session points reach a
	/// multiple of this value, then moves the threshold to the next multiple above the current
	/// score.
	/// </summary>
	private const int MAX_COUNT_LIVE = 700;

	/// <summary>
	/// One layout. The V arrays hold offsets from the spawn point for each object type, and a null
	/// offset array means the layout has none of that type. Each matching GameObject array has the
	/// same length; getRes fills it with the pool objects it lends to this layout, so that
	/// returnRes can push exactly those back.
	/// </summary>
	private struct DATA{
		public GameObject[] E1;
		public GameObject[] E2;
		public GameObject[] E3;
		public GameObject[] E4;
		public GameObject[] E5;
		public GameObject[] E6;
		public GameObject[] B;
		public GameObject[] E7;
		public GameObject[] PL1;
		public GameObject[] PL2;
		public GameObject[] PL3;
		public GameObject[] PL4;
		public GameObject[] PL5;
		public GameObject[] PL6;

		public Vector3[] VE1;
		public Vector3[] VE2;
		public Vector3[] VE3;
		public Vector3[] VE4;
		public Vector3[] VE5;
		public Vector3[] VE6;
		public Vector3[] VB;
		public Vector3[] VE7;
		public Vector3[] VPL1;
		public Vector3[] VPL2;
		public Vector3[] VPL3;
		public Vector3[] VPL4;
		public Vector3[] VPL5;
		public Vector3[] VPL6;

		/// <summary>
		/// Extra data used only for the E4 objects, index-matched to VE4: Euler angles applied on
		/// spawn and the angVel handed to Enemy4Behaviour. Any entry Start does not set stays at
		/// zero.
		/// </summary>
		public Vector3[] VE4_AN;
		public float[] VE4_A_V;
	};

	//индексы разбросаны по массиву
	private DATA[] PL;

	//костылище для 3 уровня, так как эти индексы по порядку
	private const int M_RAND_IND = 29;

	/// <summary>
	/// Pools used as stacks: slots at or below the matching lastFree counter hold free objects, and
	/// slots above it are null while their objects are lent out to a layout.
	/// </summary>
	private GameObject[] E1;
	private GameObject[] E2;
	private GameObject[] E3;
	private GameObject[] E4;
	private GameObject[] E5;
	private GameObject[] E6;
	private GameObject[] B;
	private GameObject[] E7;
	private GameObject[] PL1;
	private GameObject[] PL2;
	private GameObject[] PL3;
	private GameObject[] PL4;
	private GameObject[] PL5;
	private GameObject[] PL6;

	/// <summary>
	/// ResetMeteors components read in Start, one per platform instance, stored at the index that
	/// instance had when it was created.
	/// </summary>
	private ResetMeteors[] RM1;
	private ResetMeteors[] RM2;
	private ResetMeteors[] RM3;
	private ResetMeteors[] RM4;
	private ResetMeteors[] RM5;
	private ResetMeteors[] RM6;

	private EEE_KILL[] EK1;
	private EEE_KILL[] EK2;
	private EEE_KILL[] EK3;
	private EEE_KILL[] EK6;

	/// <summary>
	/// Trigger point, set to the camera position plus W_2 in x at the last swap. Update swaps
	/// layouts once the camera's x moves past it.
	/// </summary>
	private Vector3 c_p;
	private Transform caT;
	private PlayerController plCon;
	/// <summary>
	/// Parking position: pooled enemies, bonus objects and black holes are created here, and
	/// returnRes moves some of them back here without disabling them.
	/// </summary>
	private Vector3 stPos = new Vector3(-20,-20, 0);
	private Quaternion stRot;
	/// <summary>
	/// True while slot 0 of getResIndex holds no spawned objects, so the next returnRes skips it.
	/// setFirstPanels sets it and returnRes clears it at its end.
	/// </summary>
	private bool isFirsON2 = true;

	/// <summary>
	/// Session points at which Update next shows the extra-life star.
	/// </summary>
	private int nextLiveStarPoints = MAX_COUNT_LIVE;

	/// <summary>
	/// Single extra-life pickup, shown by Update and hidden again by startGame.
	/// </summary>
	private GameObject LiveStar;
	private BonusBehaviour LiveStarBB;
	//===============================
	private int lastFreeE1 = POOL_SIZE;
	/// <summary>
	/// Each lastFree counter, beginning with lastFreeE1 above, is the index of the top free object
	/// in its pool. It starts at the pool length and Start decrements it once, so 12 becomes 11 and
	/// the black holes' 6 becomes 5. getRes reads the object at that index and then lowers it;
	/// returnRes raises it and then stores there.
	/// </summary>
	private int lastFreeE2 = POOL_SIZE;
	private int lastFreeE3 = POOL_SIZE;
	private int lastFreeE4 = POOL_SIZE;
	private int lastFreeE5 = POOL_SIZE;
	private int lastFreeE6 = POOL_SIZE;
	private int lastFreeB = POOL_SIZE;
	private int lastFreeE7 = 6;
	private int lastFreePL1 = POOL_SIZE;
	private int lastFreePL2 = POOL_SIZE;
	private int lastFreePL3 = POOL_SIZE;
	private int lastFreePL4 = POOL_SIZE;
	private int lastFreePL5 = POOL_SIZE;
	private int lastFreePL6 = POOL_SIZE;

	/// <summary>
	/// Layout index held by each of the two slots; returnResIndex picks which slot is being emptied
	/// and refilled.
	/// </summary>
	private int[] getResIndex;
	/// <summary>
	/// Slot, 0 or 1, that returnRes empties and getRes then refills. Update steps it 1, 0, 1, 0, so
	/// the most recently spawned layout is never the one recycled.
	/// </summary>
	private int returnResIndex;
	private int prevIndex = -1;
	private int curIndex = -2;

	/// <summary>
	/// Score above which getRes calls setHardMotion on newly spawned E2, E3 and E6 objects.
	/// </summary>
	private int ON_MOVE_DIST = 1000;
	/// <summary>
	/// Seconds left of the opening phase. While positive, getRes picks only layouts 30 to 32
	/// (M_RAND_IND plus 1 to 3); after it ends, any of the 33.
	/// </summary>
	private float firstTime = 10;
	/// <summary>
	/// Number of getRes calls since the last setFirstPanels, minus one. At -1 nothing has been
	/// spawned, at 0 only slot 1 holds objects, and above 0 both slots do; startGame reads it to
	/// decide which slots to return.
	/// </summary>
	private int removeInd = -1;
	/// <summary>
	/// Spawn origin for getRes, to which each layout offset is added. Its z is forced to 0, and
	/// every offset also has z 0, so spawned objects end up at z 0 whatever the camera's depth.
	/// </summary>
	private Vector3 tmpGetDispl;

	/// <summary>
	/// Spawn distance ahead of the camera, computed once in Start.
	/// </summary>
	private float W_2;

	/// <summary>
	/// Builds every pool and the layout table, then sets the first trigger point. Update uses caT,
	/// W_2 and the pools, so this must finish before the first swap.
	/// </summary>
	void Start () {
		// The star is loaded from Resources and kept hidden until the score reaches
		// nextLiveStarPoints.
		LiveStar = Instantiate(Resources.Load("LiveStar")) as GameObject;
		LiveStarBB = LiveStar.GetComponent<BonusBehaviour>();
		LiveStar.SetActive(false);

		// Two slots: the layout most recently spawned and the older one that the next swap
		// recycles.
		getResIndex = new int[2];

		// Every pooled object is parented to this transform; with worldPositionStays false, stPos
		// becomes the instance's local position under it.
		Transform parObj = transform;

//...............................................................................
		//-------Enemy1Holder
		EK1 = new EEE_KILL[POOL_SIZE];

		E1 = new GameObject[POOL_SIZE];
		Object Enemy1Holder = Resources.Load("Enemy1Holder");

		for(int i=0; i< POOL_SIZE; i++){
			E1[i] = Instantiate(Enemy1Holder, stPos, stRot) as GameObject;
			EK1[i]= E1[i].GetComponent<EEE_KILL>();

			E1[i].transform.SetParent(parObj, false);
			// Instances start inactive; getRes activates them when a layout needs them.
			E1[i].SetActive(false);
		}

		// ---------Enemy2Holder
		EK2 = new EEE_KILL[POOL_SIZE];

		E2 = new GameObject[POOL_SIZE];
		Object Enemy2Holder = Resources.Load("Enemy2Holder");

		for(int i=0; i< POOL_SIZE; i++){
			E2[i] = Instantiate(Enemy2Holder, stPos, stRot) as GameObject;
			EK2[i]= E2[i].GetComponent<EEE_KILL>();

			E2[i].transform.SetParent(parObj, false);
			E2[i].SetActive(false);

		}

		//----------Enemy3Holder
		EK3 = new EEE_KILL[POOL_SIZE];

		E3 = new GameObject[POOL_SIZE];
		Object Enemy3Holder = Resources.Load("Enemy3Holder");

		for(int i=0; i< POOL_SIZE; i++){
			E3[i] = Instantiate(Enemy3Holder, stPos, stRot) as GameObject;
			EK3[i]= E3[i].GetComponent<EEE_KILL>();

			E3[i].transform.SetParent(parObj, false);
			E3[i].SetActive(false);
		}

		//----------Enemy4Holder
		E4 = new GameObject[POOL_SIZE];
		Object Enemy4Holder = Resources.Load("Enemy4Holder");

		for(int i=0; i< POOL_SIZE; i++){
			E4[i] = Instantiate(Enemy4Holder, stPos, stRot) as GameObject;
			E4[i].transform.SetParent(parObj, false);
			E4[i].SetActive(false);
		}

		//----------Enemy5Holder
		E5 = new GameObject[POOL_SIZE];
		Object Enemy5Holder = Resources.Load("Enemy5Holder");

		for(int i=0; i< POOL_SIZE; i++){
			E5[i] = Instantiate(Enemy5Holder, stPos, stRot) as GameObject;
			E5[i].transform.SetParent(parObj, false);
			E5[i].SetActive(false);
		}

		//----------Enemy6Holder
		EK6 = new EEE_KILL[POOL_SIZE];

		E6 = new GameObject[POOL_SIZE];
		Object Enemy6Holder = Resources.Load("Enemy6Holder");

		for(int i=0; i< POOL_SIZE; i++){
			E6[i] = Instantiate(Enemy6Holder, stPos, stRot) as GameObject;
			EK6[i]= E6[i].GetComponent<EEE_KILL>();

			E6[i].transform.SetParent(parObj, false);
			E6[i].SetActive(false);
		}

		//----------BonusHolder
		B  = new GameObject[POOL_SIZE];
		Object BonusHolder = Resources.Load("Bonus");

		for(int i=0; i< POOL_SIZE; i++){
			B[i] = Instantiate(BonusHolder, stPos, stRot) as GameObject;
			B[i].transform.SetParent(parObj, false);
			B[i].SetActive(false);
		}

		//---------BlackHole
		E7 = new GameObject[6];
		Object BlackHole = Resources.Load("BlackHole");

		for(int i=0; i< 6; i++){
			E7[i] = Instantiate(BlackHole, stPos, stRot) as GameObject;
			E7[i].transform.SetParent(parObj, false);
			E7[i].SetActive(false);
		}

		//---------Platform_0
		RM1 = new ResetMeteors[POOL_SIZE];

		PL1 = new GameObject[POOL_SIZE];
		Object Platform_0 = Resources.Load("Platform_0");

		for(int i=0; i< POOL_SIZE; i++){
			// Platforms are instantiated at the prefab's own position; getRes sets their world
			// position before activating them.
			PL1[i] = Instantiate(Platform_0) as GameObject;
			RM1[i] = PL1[i].GetComponent<ResetMeteors>();

			PL1[i].transform.SetParent(parObj, false);
			PL1[i].SetActive(false);

		}
		//---------Platform_1
		RM2 = new ResetMeteors[POOL_SIZE];

		PL2 = new GameObject[POOL_SIZE];
		Object Platform_1 = Resources.Load("Platform_1");

		for(int i=0; i< POOL_SIZE; i++){
			PL2[i] = Instantiate(Platform_1) as GameObject;
			RM2[i] = PL2[i].GetComponent<ResetMeteors>();

			PL2[i].transform.SetParent(parObj, false);
			PL2[i].SetActive(false);
		}

		//---------Platform_2
		RM3 = new ResetMeteors[POOL_SIZE];

		PL3 = new GameObject[POOL_SIZE];
		Object Platform_2 = Resources.Load("Platform_2");

		for(int i=0; i< POOL_SIZE; i++){
			PL3[i] = Instantiate(Platform_2) as GameObject;
			RM3[i] = PL3[i].GetComponent<ResetMeteors>();

			PL3[i].transform.SetParent(parObj, false);
			PL3[i].SetActive(false);
		}

		//---------Platform_3
		RM4 = new ResetMeteors[POOL_SIZE];

		PL4 = new GameObject[POOL_SIZE];
		Object Platform_3 = Resources.Load("Platform_3");

		for(int i=0; i< POOL_SIZE; i++){
			PL4[i] = Instantiate(Platform_3) as GameObject;
			RM4[i] = PL4[i].GetComponent<ResetMeteors>();

			PL4[i].transform.SetParent(parObj, false);
			PL4[i].SetActive(false);
		}

		//---------Platform_4
		RM5 = new ResetMeteors[POOL_SIZE];

		PL5 = new GameObject[POOL_SIZE];
		Object Platform_4 = Resources.Load("Platform_4");

		for(int i=0; i< POOL_SIZE; i++){
			PL5[i] = Instantiate(Platform_4) as GameObject;
			RM5[i] = PL5[i].GetComponent<ResetMeteors>();

			PL5[i].transform.SetParent(parObj, false);
			PL5[i].SetActive(false);
		}

		//---------Platform_5
		RM6 = new ResetMeteors[POOL_SIZE];

		PL6 = new GameObject[POOL_SIZE];
		Object Platform_5 = Resources.Load("Platform_5");

		for(int i=0; i< POOL_SIZE; i++){
			PL6[i] = Instantiate(Platform_5) as GameObject;
			RM6[i] = PL6[i].GetComponent<ResetMeteors>();

			PL6[i].transform.SetParent(parObj, false);
			PL6[i].SetActive(false);
		}
//...............................................................................
	
		caT = Camera.main.transform;

		// Lower bound for the half screen width, in world units.
		float D = 6.67f;
		// Half the visible width at the camera: camera x minus the world x of the screen's
		// bottom-left pixel.
		W_2 = (caT.position.x - Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x);

		if(D > W_2)
			W_2 = D;

		// Spawn distance of 2.5 half-widths, which places a layout 1.5 half-widths past the right
		// screen edge. Example: a half width of 5 is raised to 6.67 and gives W_2 = 16.675; a half
		// width of 8 gives 20.
		W_2 *= 2.5f;

		// Turns each counter from a pool length into the index of its top element, 11 for a pool
		// of 12.
		--lastFreeE1;
		--lastFreeE2;
		--lastFreeE3;
		--lastFreeE4;
		--lastFreeE5;
		--lastFreeE6;
		--lastFreeB;
		--lastFreeE7;
		--lastFreePL1;
		--lastFreePL2;
		--lastFreePL3;
		--lastFreePL4;
		--lastFreePL5;
		--lastFreePL6;

		// Layout table with indices 0 to 32. A layout that leaves a type out keeps null arrays for
		// it, and getRes and returnRes skip that type.
		PL = new DATA[33];

		// For every type it uses, a layout allocates a GameObject array and an offset array of the
		// same length; getRes fills the first from the pools using the second.
		PL[0].E2 = new GameObject[3];
		PL[0].VE2 = new Vector3[3];

		PL[0].VE2[0].Set(3.67f, 2.75f, 0);
		PL[0].VE2[1].Set(-3.58f, 0.13f, 0);
		PL[0].VE2[2].Set(2.12f, -2.63f, 0);

		PL[0].B = new GameObject[2];
		PL[0].VB = new Vector3[2];

		PL[0].VB[0].Set(3.55f, -0.1f, 0);
		PL[0].VB[1].Set(0, 0, 0);

		PL[1].E1 = new GameObject[1];
		PL[1].VE1 = new Vector3[1];

		PL[1].VE1[0].Set(-3.4f, 1.95f, 0);

		PL[1].PL1 = new GameObject[1];
		PL[1].VPL1 = new Vector3[1];

		PL[1].VPL1[0].Set(-3.26f, -4.9f, 0);

		PL[1].PL5 = new GameObject[1];
		PL[1].VPL5 = new Vector3[1];

		PL[1].VPL5[0].Set(6.48f, 2.57f, 0);

		PL[1].B = new GameObject[3];
		PL[1].VB = new Vector3[3];

		PL[1].VB[0].Set(-3, -2, 0);
		PL[1].VB[1].Set(5, 0, 0);
		PL[1].VB[2].Set(1, -1, 0);

		PL[2].E3 = new GameObject[3];
		PL[2].VE3 = new Vector3[3];

		PL[2].VE3[0].Set(-4.45f, 2.74f, 0);
		PL[2].VE3[1].Set(3.68f, 2.74f, 0);
		PL[2].VE3[2].Set(0, -3.04f, 0);

		PL[2].B = new GameObject[5];
		PL[2].VB = new Vector3[5];

		PL[2].VB[0].Set(4.96f, -2.01f, 0);
		PL[2].VB[1].Set(2.06f, 0.54f, 0);
		PL[2].VB[2].Set(0, 1.29f, 0);
		PL[2].VB[3].Set(-2.5f, 0.58f, 0);
		PL[2].VB[4].Set(-4.35f, -2.28f, 0);

		PL[3].PL2 = new GameObject[1];
		PL[3].VPL2 = new Vector3[1];

		PL[3].VPL2[0].Set(-2.3f, -2.86f, 0);

		PL[3].PL3 = new GameObject[1];
		PL[3].VPL3 = new Vector3[1];

		PL[3].VPL3[0].Set(-2.78f, 3.98f, 0);

		PL[3].PL4 = new GameObject[1];
		PL[3].VPL4 = new Vector3[1];

		PL[3].VPL4[0].Set(4.27f, -4.38f, 0);

		PL[3].E3 = new GameObject[1];
		PL[3].VE3 = new Vector3[1];

		PL[3].VE3[0].Set(2.02f, 0.94f, 0);

		PL[3].B = new GameObject[3];
		PL[3].VB = new Vector3[3];

		PL[3].VB[0].Set(-2.78f, 1.98f, 0);
		PL[3].VB[1].Set(4.27f, -2.38f, 0);
		PL[3].VB[2].Set(2.02f, -1, 0);

		PL[4].PL5 = new GameObject[1];
		PL[4].VPL5 = new Vector3[1];
		PL[4].VPL5[0].Set(-0.5f, -0.96f, 0);

		PL[4].PL6 = new GameObject[1];
		PL[4].VPL6 = new Vector3[1];
		PL[4].VPL6[0].Set(-5.76f, -4.76f, 0);

		PL[4].E2 = new GameObject[1];
		PL[4].VE2 = new Vector3[1];
		PL[4].VE2[0].Set(-4.48f, 3.36f, 0);

		PL[4].E3 = new GameObject[1];
		PL[4].VE3 = new Vector3[1];
		PL[4].VE3[0].Set(4.27f, -3.38f, 0);

		PL[4].B = new GameObject[3];
		PL[4].VB = new Vector3[3];

		PL[4].VB[0].Set(-0.5f, 1.1f, 0);
		PL[4].VB[1].Set(-4.48f, 1.36f, 0);
		PL[4].VB[2].Set(4.27f, -1.38f, 0);

		PL[5].E1 = new GameObject[5];
		PL[5].VE1 = new Vector3[5];

		PL[5].VE1[0].Set(-5.92f, 2.84f, 0);
		PL[5].VE1[1].Set(-3.14f, -0.51f, 0);
		PL[5].VE1[2].Set(0.35f, -3.62f, 0);
		PL[5].VE1[3].Set(0.57f, 2.53f, 0);
		PL[5].VE1[4].Set(4.34f, 0, 0);

		PL[5].E6 = new GameObject[1];
		PL[5].VE6 = new Vector3[1];

		PL[5].VE6[0].Set(7, -4, 0);

		PL[6].PL1 = new GameObject[1];
		PL[6].VPL1 = new Vector3[1];

		PL[6].VPL1[0].Set(-2.81f, -4.28f, 0);

		PL[6].PL2 = new GameObject[1];
		PL[6].VPL2 = new Vector3[1];

		PL[6].VPL2[0].Set(0, 4.51f, 0);

		PL[6].PL4 = new GameObject[1];
		PL[6].VPL4 = new Vector3[1];

		PL[6].VPL4[0].Set(5.86f, -4.41f, 0);

		PL[6].B = new GameObject[3];
		PL[6].VB = new Vector3[3];

		PL[6].VB[0].Set(-3, -2.2f, 0);
		PL[6].VB[1].Set(0, 1.3f, 0);
		PL[6].VB[2].Set(6, -2.5f, 0);

		PL[7].PL3 = new GameObject[1];
		PL[7].VPL3 = new Vector3[1];

		PL[7].VPL3[0].Set(0.5f, 4.19f, 0);

		PL[7].PL6 = new GameObject[1];
		PL[7].VPL6 = new Vector3[1];

		PL[7].VPL6[0].Set(-4.85f, -4.7f, 0);

		PL[7].E4 = new GameObject[1];
		PL[7].VE4 = new Vector3[1];
		PL[7].VE4_AN = new Vector3[1];
		PL[7].VE4_A_V = new float[1];

		PL[7].VE4[0].Set(1.99f, 1.049f, 0);
		PL[7].VE4_AN[0].Set(0, 0, 45);
		PL[7].VE4_A_V[0] = 100;

		PL[7].B = new GameObject[3];
		PL[7].VB = new Vector3[3];

		PL[7].VB[0].Set(-1, -2.2f, 0);
		PL[7].VB[1].Set(-5, -3, 0);
		PL[7].VB[2].Set(3, -3.5f, 0);

		PL[8].PL2 = new GameObject[1];
		PL[8].VPL2 = new Vector3[1];

		PL[8].VPL2[0].Set(6, 3.69f, 0);

		PL[8].PL3 = new GameObject[1];
		PL[8].VPL3 = new Vector3[1];

		PL[8].VPL3[0].Set(-4.92f, -4.92f, 0);

		PL[8].PL5 = new GameObject[1];
		PL[8].VPL5 = new Vector3[1];

		PL[8].VPL5[0].Set(-0.21f, -2.41f, 0);

		PL[8].PL6 = new GameObject[1];
		PL[8].VPL6 = new Vector3[1];

		PL[8].VPL6[0].Set(4.03f, -4.7f, 0);

		PL[8].B = new GameObject[4];
		PL[8].VB = new Vector3[4];

		PL[8].VB[0].Set(6, 1.7f, 0);
		PL[8].VB[1].Set(-4.9f, -2.9f, 0);
		PL[8].VB[2].Set(-0.21f, -0.41f, 0);
		PL[8].VB[3].Set(4, -2.7f, 0);

		PL[9].PL1 = new GameObject[1];
		PL[9].VPL1 = new Vector3[1];

		PL[9].VPL1[0].Set(-2.81f, -4.28f, 0);

		PL[9].E6 = new GameObject[2];
		PL[9].VE6 = new Vector3[2];

		PL[9].VE6[0].Set(0.75f, 3.29f, 0);
		PL[9].VE6[1].Set(1.98f, -2.53f, 0);

		PL[9].B = new GameObject[3];
		PL[9].VB = new Vector3[3];

		PL[9].VB[0].Set(-1, -0.64f, 0);
		PL[9].VB[1].Set(2, 0.84f, 0);
		PL[9].VB[2].Set(4, 1, 0);

		PL[10].PL1 = new GameObject[1];
		PL[10].VPL1 = new Vector3[1];

		PL[10].VPL1[0].Set(-3.27f, -4.66f, 0);

		PL[10].PL3 = new GameObject[1];
		PL[10].VPL3 = new Vector3[1];

		PL[10].VPL3[0].Set(0.97f, 1.09f, 0);

		PL[10].PL6 = new GameObject[1];
		PL[10].VPL6 = new Vector3[1];

		PL[10].VPL6[0].Set(4.72f, -4.83f, 0);

		PL[10].B = new GameObject[3];
		PL[10].VB = new Vector3[3];

		PL[10].VB[0].Set(-3.2f, -2.3f, 0);
		PL[10].VB[1].Set(1, 3, 0);
		PL[10].VB[2].Set(4.7f, -3, 0);

		PL[11].PL1 = new GameObject[1];
		PL[11].VPL1 = new Vector3[1];

		PL[11].VPL1[0].Set(4.1f, -4.13f, 0);

		PL[11].E4 = new GameObject[1];
		PL[11].VE4 = new Vector3[1];
		PL[11].VE4_AN = new Vector3[1];
		PL[11].VE4_A_V = new float[1];

		PL[11].VE4[0].Set(-4.31f, 2.53f, 0);

		PL[11].VE4_AN[0].Set(0, 0, 0);
		PL[11].VE4_A_V[0] = 0;

		PL[11].B = new GameObject[5];
		PL[11].VB = new Vector3[5];

		PL[11].VB[0].Set(4, -2, 0);
		PL[11].VB[1].Set(-4, -1, 0);
		PL[11].VB[2].Set(2, 1, 0);
		PL[11].VB[3].Set(0, 0, 0);
		PL[11].VB[4].Set(-2, -0.8f, 0);

		PL[12].E7 = new GameObject[1];
		PL[12].VE7 = new Vector3[1];

		PL[12].VE7[0].Set(-2, 2, 0);

		PL[12].PL1 = new GameObject[1];
		PL[12].VPL1 = new Vector3[1];

		PL[12].VPL1[0].Set(0, -4.58f, 0);

		PL[12].B = new GameObject[3];
		PL[12].VB = new Vector3[3];

		PL[12].VB[0].Set(-5, -1, 0);
		PL[12].VB[1].Set(-2.5f, -2, 0);
		PL[12].VB[2].Set(0.2f, -2.5f, 0);

		PL[13].E3 = new GameObject[6];
		PL[13].VE3 = new Vector3[6];

		PL[13].VE3[0].Set(-4.7f, 3.52f, 0);
		PL[13].VE3[1].Set(4.7f, 3.52f, 0);
		PL[13].VE3[2].Set(0, 2.23f, 0);
		PL[13].VE3[3].Set(-4.7f, -3.73f, 0);
		PL[13].VE3[4].Set(4.7f, -3.73f, 0);
		PL[13].VE3[5].Set(0, -2.44f, 0);

		PL[13].B = new GameObject[4];
		PL[13].VB = new Vector3[4];

		// These random y offsets, like the x and y jitter in layout 30, are drawn once here, so
		// the layout keeps the same shape for the whole session.
		PL[13].VB[0].Set(4.44f, Random.Range(-0.5f, 0.5f), 0);
		PL[13].VB[1].Set(1.89f, Random.Range(-0.5f, 0.5f), 0);
		PL[13].VB[2].Set(-0.93f, Random.Range(-0.5f, 0.5f), 0);
		PL[13].VB[3].Set(-3.34f, Random.Range(-0.5f, 0.5f), 0);

		PL[14].E3 = new GameObject[2];
		PL[14].VE3 = new Vector3[2];

		PL[14].VE3[0].Set(0.22f, 3.04f, 0);
		PL[14].VE3[1].Set(0.22f, -1.78f, 0);

		PL[14].B = new GameObject[1];
		PL[14].VB = new Vector3[1];

		PL[14].VB[0].Set(0.22f, 0.2f, 0);

		PL[14].PL1 = new GameObject[2];
		PL[14].VPL1 = new Vector3[2];

		PL[14].VPL1[0].Set(-4, -4.17f, 0);
		PL[14].VPL1[1].Set(5.58f, -4.17f, 0);

		PL[15].E4 = new GameObject[2];
		PL[15].VE4 = new Vector3[2];
		PL[15].VE4_AN = new Vector3[2];
		PL[15].VE4_A_V = new float[2];

		PL[15].VE4[0].Set(1.32f, 1.86f, 0);
		PL[15].VE4[1].Set(3.13f, -2.68f, 0);

		PL[15].VE4_AN[0].Set(0, 0, 90);
		PL[15].VE4_AN[1].Set(0, 0, 90);

		PL[15].PL1 = new GameObject[1];
		PL[15].VPL1 = new Vector3[1];

		PL[15].VPL1[0].Set(-3.71f, -4.81f, 0);

		PL[15].B = new GameObject[3];
		PL[15].VB = new Vector3[3];

		PL[15].VB[0].Set(-3.71f, -2.81f, 0);
		PL[15].VB[1].Set(4.13f, -0.68f, 0);
		PL[15].VB[2].Set(1.32f, -0.14f, 0);

		PL[16].E5 = new GameObject[2];
		PL[16].VE5 = new Vector3[2];

		PL[16].VE5[0].Set(-2.98f, 2.78f, 0);
		PL[16].VE5[1].Set(4.14f, -1.27f, 0);

		PL[16].B = new GameObject[3];
		PL[16].VB = new Vector3[3];

		PL[16].VB[0].Set(-2, -0.1f, 0);
		PL[16].VB[1].Set(1, -0.8f, 0);
		PL[16].VB[2].Set(3, 1, 0);

		PL[16].PL1 = new GameObject[1];
		PL[16].VPL1 = new Vector3[1];

		PL[16].VPL1[0].Set(0.81f, -4.52f, 0);

		PL[17].E1 = new GameObject[1];
		PL[17].VE1 = new Vector3[1];

		PL[17].VE1[0].Set(1.39f, 2.22f, 0);

		PL[17].E3 = new GameObject[1];
		PL[17].VE3 = new Vector3[1];

		PL[17].VE3[0].Set(-2.9f, 1.66f, 0);

		PL[17].PL1 = new GameObject[1];
		PL[17].VPL1 = new Vector3[1];

		PL[17].VPL1[0].Set(1.83f, -4.06f, 0);

		PL[17].B = new GameObject[3];
		PL[17].VB = new Vector3[3];

		PL[17].VB[0].Set(0.6f, -1, 0);
		PL[17].VB[1].Set(-2.9f, -0.34f, 0);
		PL[17].VB[2].Set(1.83f, -2.06f, 0);

		PL[18].E1 = new GameObject[1];
		PL[18].VE1 = new Vector3[1];

		PL[18].VE1[0].Set(-3.32f, 2.62f, 0);

		PL[18].E2 = new GameObject[1];
		PL[18].VE2 = new Vector3[1];

		PL[18].VE2[0].Set(4.35f, 1.94f, 0);

		PL[18].E3 = new GameObject[1];
		PL[18].VE3 = new Vector3[1];

		PL[18].VE3[0].Set(-1.77f, -3.58f, 0);

		PL[18].PL3 = new GameObject[1];
		PL[18].VPL3 = new Vector3[1];

		PL[18].VPL3[0].Set(-3.934567f, -3.31f, 0);

		PL[18].PL6 = new GameObject[2];
		PL[18].VPL6 = new Vector3[2];

		PL[18].VPL6[0].Set(4.96f, -5.17f, 0);
		PL[18].VPL6[1].Set(0.87f, -4.6f, 0);

		PL[18].B = new GameObject[6];
		PL[18].VB = new Vector3[6];

		PL[18].VB[0].Set(-3.32f, 0.6f, 0);
		PL[18].VB[1].Set(3.5f, -2.2f, 0);
		PL[18].VB[2].Set(-1.77f, -1.58f, 0);
		PL[18].VB[3].Set(-3.9f, -1.31f, 0);
		PL[18].VB[4].Set(4.96f, -3.17f, 0);
		PL[18].VB[5].Set(0.87f, -2.6f, 0);

		PL[19].E3 = new GameObject[2];
		PL[19].VE3 = new Vector3[2];

		PL[19].VE3[0].Set(4.7f, 3.52f, 0);
		PL[19].VE3[1].Set(-4.7f, -3.73f, 0);

		PL[19].E6 = new GameObject[1];
		PL[19].VE6 = new Vector3[1];

		PL[19].VE6[0].Set(-4.7f, 2, 0);

		PL[19].E1 = new GameObject[1];
		PL[19].VE1 = new Vector3[1];

		PL[19].VE1[0].Set(4.7f, -3, 0);

		PL[19].PL1 = new GameObject[1];
		PL[19].VPL1 = new Vector3[1];

		PL[19].VPL1[0].Set(0.77f, -4.4f, 0);

		PL[19].B = new GameObject[2];
		PL[19].VB = new Vector3[2];

		PL[19].VB[0].Set(-0.3f, -2.07f, 0);
		PL[19].VB[1].Set(2, -2.2f, 0);

		PL[20].PL1 = new GameObject[1];
		PL[20].VPL1 = new Vector3[1];

		PL[20].VPL1[0].Set(-2.81f, -4.91f, 0);

		PL[20].E5 = new GameObject[3];
		PL[20].VE5 = new Vector3[3];

		PL[20].VE5[0].Set(-0.01f, -2.31f, 0);
		PL[20].VE5[1].Set(1.85f, -0.98f, 0);
		PL[20].VE5[2].Set(4.61f, -1.13f, 0);

		PL[20].B = new GameObject[4];
		PL[20].VB = new Vector3[4];

		PL[20].VB[0].Set(-2.8f, -2.91f, 0);
		PL[20].VB[1].Set(0, -0.31f, 0);
		PL[20].VB[2].Set(1.85f, 1, 0);
		PL[20].VB[3].Set(4.6f, 0.9f, 0);

		PL[21].PL2 = new GameObject[1];
		PL[21].VPL2 = new Vector3[1];

		PL[21].VPL2[0].Set(6.91f, -5.56f, 0);

		PL[21].E1 = new GameObject[1];
		PL[21].VE1 = new Vector3[1];

		PL[21].VE1[0].Set(4.92f, 0.77f, 0);

		PL[21].E4 = new GameObject[2];
		PL[21].VE4 = new Vector3[2];
		PL[21].VE4_AN = new Vector3[2];
		PL[21].VE4_A_V = new float[2];

		PL[21].VE4[0].Set(-3.83f, 2.91f, 0);
		PL[21].VE4[1].Set(1.26f, -2.51f, 0);

		PL[21].VE4_A_V[0] = -70;

		PL[21].VE4_AN[0].Set(0, 0, 45);
		PL[21].VE4_AN[1].Set(0, 0, 45);

		PL[21].B = new GameObject[2];
		PL[21].VB = new Vector3[2];

		PL[21].VB[0].Set(4.92f, -1.23f, 0);
		PL[21].VB[1].Set(6.91f, -3.56f, 0);

		PL[22].E1 = new GameObject[1];
		PL[22].VE1 = new Vector3[1];

		PL[22].VE1[0].Set(-3.44f, -3.77f, 0);

		PL[22].E2 = new GameObject[1];
		PL[22].VE2 = new Vector3[1];

		PL[22].VE2[0].Set(1.93f, -1.56f, 0);

		PL[22].E3 = new GameObject[1];
		PL[22].VE3 = new Vector3[1];

		PL[22].VE3[0].Set(3.75f, 2.78f, 0);

		PL[22].B = new GameObject[3];
		PL[22].VB = new Vector3[3];

		PL[22].VB[0].Set(-7.44f, -3.77f, 0);
		PL[22].VB[1].Set(-0.5f, -1.56f, 0);
		PL[22].VB[2].Set(-0.5f, 2.78f, 0);

		PL[23].E2 = new GameObject[2];
		PL[23].VE2 = new Vector3[2];

		PL[23].VE2[0].Set(-4.39f, -2.94f, 0);
		PL[23].VE2[1].Set(-2.17f, 2.82f, 0);

		PL[23].E3 = new GameObject[1];
		PL[23].VE3 = new Vector3[1];

		PL[23].VE3[0].Set(5.57f, -2.71f, 0);

		PL[23].PL4 = new GameObject[1];
		PL[23].VPL4 = new Vector3[1];

		PL[23].VPL4[0].Set(0.35f, -4.17f, 0);

		PL[23].B = new GameObject[3];
		PL[23].VB = new Vector3[3];

		PL[23].VB[0].Set(0.35f, -2.17f, 0);
		PL[23].VB[1].Set(5.57f, -0.71f, 0);
		PL[23].VB[2].Set(-4.39f, -0.94f, 0);

		PL[24].PL2 = new GameObject[1];
		PL[24].VPL2 = new Vector3[1];

		PL[24].VPL2[0].Set(6.08f, -0.81f, 0);

		PL[24].PL3 = new GameObject[1];
		PL[24].VPL3 = new Vector3[1];

		PL[24].VPL3[0].Set(-2.12f, -4.26f, 0);

		PL[24].E2 = new GameObject[1];
		PL[24].VE2 = new Vector3[1];

		PL[24].VE2[0].Set(2.03f, -1.95f, 0);

		PL[24].E3 = new GameObject[1];
		PL[24].VE3 = new Vector3[1];

		PL[24].VE3[0].Set(-4.3f, 2.69f, 0);

		PL[24].B = new GameObject[3];
		PL[24].VB = new Vector3[3];

		PL[24].VB[0].Set(6, 1, 0);
		PL[24].VB[1].Set(-2, -2, 0);
		PL[24].VB[2].Set(-4, 0, 0);

		PL[25].E3 = new GameObject[2];
		PL[25].VE3 = new Vector3[2];

		PL[25].VE3[0].Set(-4.02f, 2.84f, 0);
		PL[25].VE3[1].Set(-4.02f, -3.18f, 0);

		PL[25].E1 = new GameObject[1];
		PL[25].VE1 = new Vector3[1];

		PL[25].VE1[0].Set(0, 1.4f, 0);

		PL[25].E6 = new GameObject[1];
		PL[25].VE6 = new Vector3[1];

		PL[25].VE6[0].Set(5.02f, 1f, 0);

		PL[25].PL1 = new GameObject[1];
		PL[25].VPL1 = new Vector3[1];

		PL[25].VPL1[0].Set(3.21f, -4.46f, 0);

		PL[25].B = new GameObject[3];
		PL[25].VB = new Vector3[3];

		PL[25].VB[0].Set(3, -2.07f, 0);
		PL[25].VB[1].Set(1, -1.07f, 0);
		PL[25].VB[2].Set(-1, -0.5f, 0);

		PL[26].E5 = new GameObject[2];
		PL[26].VE5 = new Vector3[2];

		PL[26].VE5[0].Set(-5.08f, -2.45f, 0);
		PL[26].VE5[1].Set(-2.09f, 2.84f, 0);

		PL[26].PL1 = new GameObject[1];
		PL[26].VPL1 = new Vector3[1];

		PL[26].VPL1[0].Set(0, -4.46f, 0);

		PL[26].E4 = new GameObject[1];
		PL[26].VE4 = new Vector3[1];
		PL[26].VE4_AN = new Vector3[1];
		PL[26].VE4_A_V = new float[1];

		PL[26].VE4[0].Set(4.51f, -1.71f, 0);

		PL[26].VE4_A_V[0] = 60;

		PL[26].VE4_AN[0].Set(0, 0, 90);

		PL[26].B = new GameObject[4];
		PL[26].VB = new Vector3[4];

		PL[26].VB[0].Set(0, -2, 0);
		PL[26].VB[1].Set(-5, -1, 0);
		PL[26].VB[2].Set(5, 1, 0);
		PL[26].VB[3].Set(-2, -1.5f, 0);

		PL[27].E2 = new GameObject[1];
		PL[27].VE2 = new Vector3[1];

		PL[27].VE2[0].Set(2.35f, 2.07f, 0);

		PL[27].PL4 = new GameObject[1];
		PL[27].VPL4 = new Vector3[1];

		PL[27].VPL4[0].Set(1.07f, -5.33f, 0);

		PL[27].B = new GameObject[2];
		PL[27].VB = new Vector3[2];

		PL[27].VB[0].Set(0.6f, -2.07f, 0);
		PL[27].VB[1].Set(4.9f, -0.4f, 0);

		PL[28].E7 = new GameObject[2];
		PL[28].VE7 = new Vector3[2];

		PL[28].VE7[0].Set(4, 2.39f, 0);
		PL[28].VE7[1].Set(-4.54f, -2.66f, 0);

		PL[28].B = new GameObject[4];
		PL[28].VB = new Vector3[4];

		PL[28].VB[0].Set(-1.27f, 1.24f, 0);
		PL[28].VB[1].Set(-3.26f, 2.07f, 0);
		PL[28].VB[2].Set(0.64f, -1.27f, 0);
		PL[28].VB[3].Set(3.87f, -2.03f, 0);

		PL[28].E7 = new GameObject[2];
		PL[28].VE7 = new Vector3[2];

		PL[28].VE7[0].Set(4, 2.39f, 0);
		PL[28].VE7[1].Set(-4.54f, -2.66f, 0);

		PL[28].B = new GameObject[4];
		PL[28].VB = new Vector3[4];

		PL[28].VB[0].Set(-1.27f, 1.24f, 0);
		PL[28].VB[1].Set(-3.26f, 2.07f, 0);
		PL[28].VB[2].Set(0.64f, -1.27f, 0);
		PL[28].VB[3].Set(3.87f, -2.03f, 0);

		PL[29].E7 = new GameObject[1];
		PL[29].VE7 = new Vector3[1];

		PL[29].VE7[0].Set(0, 3, 0);

		PL[29].PL1 = new GameObject[1];
		PL[29].VPL1 = new Vector3[1];

		PL[29].VPL1[0].Set(0.07f, -5.33f, 0);

		PL[29].B = new GameObject[3];
		PL[29].VB = new Vector3[3];

		PL[29].VB[0].Set(-1.27f, -1.27f, 0);
		PL[29].VB[1].Set(-3.26f, -1.27f, 0);
		PL[29].VB[2].Set(0.64f, -1.27f, 0);

		PL[30].E1 = new GameObject[1];
		PL[30].VE1 = new Vector3[1];

		PL[30].VE1[0].Set(-1.35f, 2.07f, 0);

		PL[30].E2 = new GameObject[1];
		PL[30].VE2 = new Vector3[1];

		PL[30].VE2[0].Set(5.35f, 1.5f, 0);

		PL[30].PL1 = new GameObject[1];
		PL[30].VPL1 = new Vector3[1];

		PL[30].VPL1[0].Set(3.07f, -4.33f, 0);

		PL[30].B = new GameObject[4];
		PL[30].VB = new Vector3[4];

		PL[30].VB[0].Set(-2.2f + Random.Range(-0.2f, 0.2f), -3, 0);
		PL[30].VB[1].Set(2.8f+ Random.Range(-0.2f, 0.2f), -1.8f, 0);
		PL[30].VB[2].Set(5.6f+ Random.Range(-0.2f, 0.2f), -3, 0);
		PL[30].VB[3].Set(-5.3f, Random.Range(-1f, 1f), 0);

		PL[31].E2 = new GameObject[1];
		PL[31].VE2 = new Vector3[1];

		PL[31].VE2[0].Set(-1.35f, 0.07f, 0);

		PL[31].E3 = new GameObject[1];
		PL[31].VE3 = new Vector3[1];

		PL[31].VE3[0].Set(7.35f, -2.5f, 0);

		PL[31].PL1 = new GameObject[1];
		PL[31].VPL1 = new Vector3[1];

		PL[31].VPL1[0].Set(3.07f, -5.33f, 0);

		PL[31].B = new GameObject[4];
		PL[31].VB = new Vector3[4];

		PL[31].VB[0].Set(-1.7f, -2.5f, 0);
		PL[31].VB[1].Set(3.3f, -3, 0);
		PL[31].VB[2].Set(7.8f, 0, 0);
		PL[31].VB[3].Set(-4.8f, 0, 0);

		PL[32].E1 = new GameObject[1];
		PL[32].VE1 = new Vector3[1];

		PL[32].VE1[0].Set(0.35f, 2, 0);

		PL[32].E2 = new GameObject[1];
		PL[32].VE2 = new Vector3[1];

		PL[32].VE2[0].Set(-4.35f, 2.5f, 0);

		PL[32].E3 = new GameObject[1];
		PL[32].VE3 = new Vector3[1];

		PL[32].VE3[0].Set(6.35f, 0.5f, 0);

		PL[32].PL1 = new GameObject[1];
		PL[32].VPL1 = new Vector3[1];

		PL[32].VPL1[0].Set(0.07f, -5.33f, 0);

		PL[32].B = new GameObject[2];
		PL[32].VB = new Vector3[2];

		PL[32].VB[0].Set(1.6f, -1.07f, 0);
		PL[32].VB[1].Set(3.9f, -2.4f, 0);

		// Detaches this object so it sits at the scene root; the pooled children remain under it.
		parObj.SetParent(null);
		
		// First trigger point, W_2 ahead of the camera. If Update swaps before setFirstPanels has
		// run, it fills slot 1 at this distance.
		c_p = caT.position;
		
		c_p.x += W_2;
}

	/// <summary>
	/// Resets all slot state and spawns the first layout into slot 1, W_2 ahead of the camera. It
	/// overwrites getResIndex without returning anything, so both slots must already be empty, as
	/// startGame makes sure.
	/// </summary>
	private void setFirstPanels(){

		// Restarts the opening phase, so the next layouts come from 30 to 32.
		firstTime = 10;

		// Slot 0 now names layout 0 although nothing is spawned for it; isFirsON2, set below,
		// keeps returnRes from acting on it.
		getResIndex[0] = 0;
		getResIndex[1] = 0;
		// getRes below raises this to 0, recording that only one slot holds objects.
		removeInd = -1;

		prevIndex = -1;
		curIndex = -2;

		returnResIndex = 0;
		
		c_p = caT.position;
			c_p.x += W_2;
		
		// tmpGetDispl first goes back to the camera x and is then moved forward by W_2 again, so
		// the layout is spawned at c_p with z 0.
		tmpGetDispl = c_p;
		tmpGetDispl.x -= W_2;
		tmpGetDispl.z = 0;
		
		// Slot 1 is filled first, so Update's first swap, which steps to slot 0, has nothing to
		// return.
		prevIndex = returnResIndex;
		++returnResIndex;
		
		tmpGetDispl.x +=W_2;
		
		// Spawns a layout from 30 to 32, since firstTime was just reset to 10.
		getRes();

		// curIndex and prevIndex record the last two slots touched; Update shifts them on each
		// swap.
		curIndex = returnResIndex;

		// Makes the next returnRes skip slot 0, which holds no objects.
		isFirsON2 = true;
	}

	/// <summary>
	/// Runs every frame: counts down the opening phase, swaps layouts when the camera passes c_p,
	/// and shows the extra-life star at each points threshold.
	/// </summary>
	void Update (){

		firstTime -= Time.deltaTime;

		// The player controller is looked up by the Player tag whenever it is not yet set; the
		// code below and getRes then call it without checking.
		if (!plCon){
			plCon = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		}

		// Trigger: the camera has moved past the stored point, which was W_2 ahead of it at the
		// last swap.
		if (c_p.x - caT.position.x < 0){
			// Steps to the other slot, turning -1 into 1: from 1 it gives 0 and from 0 it gives 1.
			// That slot holds the older layout, because the newer one was spawned into the other
			// slot at the previous swap.
			--returnResIndex;
			
			if (returnResIndex < 0){
				returnResIndex = 1;
			}

			// The older layout's objects go back to the pools before getRes pops from them, so at
			// most two layouts are out of any pool at once.
			returnRes();

			// Next trigger and spawn point: W_2 ahead of the current camera, using the camera's y
			// and z 0.
			c_p = caT.position;
				c_p.x +=W_2;
			
			tmpGetDispl = c_p;
			tmpGetDispl.z = 0;

			// Spawns into the slot just emptied, at the new point.
			getRes();

			prevIndex = curIndex;
			curIndex = returnResIndex;
		}

		// Integer division: true once the points reach nextLiveStarPoints, for example 700 / 700 =
		// 1.
		if (plCon.GetCurrentSessionPoints()/nextLiveStarPoints > 0){
			// Moves the threshold to the next multiple of 700 above the score: 1450 points give
			// 1450 / 700 = 2, then 2 × 700 + 700 = 2100. A jump past several multiples still shows
			// only one star.
			nextLiveStarPoints = plCon.GetCurrentSessionPoints()/MAX_COUNT_LIVE*MAX_COUNT_LIVE+MAX_COUNT_LIVE;

			LiveStar.SetActive(true);
			LiveStarBB.resetBonusToPlace();

			// Placed at the spawn distance ahead of the camera with z 0, like a new layout.
			Vector3 liveStarPos  = Camera.main.transform.position;
			liveStarPos.z = 0;
			liveStarPos.x += W_2;
			// The int overloads of Random.Range exclude the maximum, so the offset is -2 to 1 in x
			// and -1 or 0 in y.
			liveStarPos += new Vector3(Random.Range(-2, 2), Random.Range(-1, 1), 0);

			LiveStar.transform.position = liveStarPos;
		}
	}
//=========================================================
	
	private void getRes(){

		// Picks a layout for the slot returnResIndex and pops one pool object per offset, placing
		// it at tmpGetDispl plus that offset and recording it in the layout. Callers must set
		// returnResIndex and tmpGetDispl first and must already have returned this slot's previous
		// layout.
		if(firstTime > 0){
			// Opening phase: Random.Range(1, 4) gives 1 to 3, so layout 30, 31 or 32.
			getResIndex[returnResIndex] = Random.Range(1, 4) + M_RAND_IND;
			// Counted once per call, not once per redraw below.
			++removeInd;

			// Redraws until the two slots name different layouts. Each layout stores the objects
			// lent to it, so one layout shared by both slots would overwrite the references that
			// returnRes later needs for the older slot. With three choices in the opening phase
			// the loop still ends.
			while(getResIndex[0] == getResIndex[1]){
				getResIndex[returnResIndex] = Random.Range(1, 4) + M_RAND_IND;
			}
		}
		else{
			// Any layout from 0 to 32; the int overload excludes PL.Length.
			getResIndex[returnResIndex] = Random.Range(0, PL.Length);
			++removeInd;

			while(getResIndex[0] == getResIndex[1]){
				getResIndex[returnResIndex] = Random.Range(0, PL.Length);
			}
		}

		int l_GO_len = 0;

		//================================================1
		if(PL[getResIndex[returnResIndex]].VE1 != null){
			// The number of offsets is also the number of objects popped for this type, because
			// each layout's GameObject array has the same length.
			l_GO_len = PL[getResIndex[returnResIndex]].VE1.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				// Pops the top free object; lastFreeE1 only moves down here and up in returnRes,
				// and it must not fall below 0 before this read.
				E1[lastFreeE1].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VE1[i];
				E1[lastFreeE1].SetActive(true);

				// The layout records which instance it borrowed so returnRes can push the same one
				// back.
				PL[getResIndex[returnResIndex]].E1[i] = E1[lastFreeE1];
				// rest runs on every spawn; the object may still be active from its last use,
				// since returnRes only parks E1 objects at stPos.
				PL[getResIndex[returnResIndex]].E1[i].GetComponent<EEE_KILL>().rest();

				// Null marks the pool slot as lent out until returnRes stores an object there
				// again.
				E1[lastFreeE1] = null;
				--lastFreeE1;
			}
		}
		//================================================2
		if(PL[getResIndex[returnResIndex]].VE2 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE2.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				E2[lastFreeE2].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VE2[i];
				E2[lastFreeE2].SetActive(true);

				PL[getResIndex[returnResIndex]].E2[i] = E2[lastFreeE2];
				PL[getResIndex[returnResIndex]].E2[i].GetComponent<EEE_KILL>().rest();
				
				// Above ON_MOVE_DIST (1000) points, newly spawned E2 objects also get
				// setHardMotion after rest; the points are checked on each spawn, and E3 and E6
				// follow the same rule.
				if (plCon.GetCurrentSessionPoints() > ON_MOVE_DIST){
					PL[getResIndex[returnResIndex]].E2[i].GetComponent<EEE_KILL>().setHardMotion();
				}
				
				E2[lastFreeE2] = null;
				--lastFreeE2;
			}
		}
		//================================================3
		if(PL[getResIndex[returnResIndex]].VE3 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE3.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				E3[lastFreeE3].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VE3[i];
				E3[lastFreeE3].SetActive(true);

				PL[getResIndex[returnResIndex]].E3[i] = E3[lastFreeE3];
				PL[getResIndex[returnResIndex]].E3[i].GetComponent<EEE_KILL>().rest();
				
				if (plCon.GetCurrentSessionPoints() > ON_MOVE_DIST){
					PL[getResIndex[returnResIndex]].E3[i].GetComponent<EEE_KILL>().setHardMotion();
				}
				
				E3[lastFreeE3] = null;
				--lastFreeE3;
			}
		}
		//================================================4
		if(PL[getResIndex[returnResIndex]].VE4 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE4.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				E4[lastFreeE4].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VE4[i];
				// Rotation and angVel are taken from the layout before activation. Entries the
				// layout never sets stay 0, such as both angular speeds in layout 15.
				E4[lastFreeE4].transform.eulerAngles =  PL[getResIndex[returnResIndex]].VE4_AN[i];
				E4[lastFreeE4].GetComponent<Enemy4Behaviour>().angVel = PL[getResIndex[returnResIndex]].VE4_A_V[i];
				E4[lastFreeE4].SetActive(true);

				PL[getResIndex[returnResIndex]].E4[i] = E4[lastFreeE4];
				
				E4[lastFreeE4] = null;
				--lastFreeE4;
			}
		}
		//================================================5
		if(PL[getResIndex[returnResIndex]].VE5 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE5.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				E5[lastFreeE5].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VE5[i];
				E5[lastFreeE5].SetActive(true);

				PL[getResIndex[returnResIndex]].E5[i] = E5[lastFreeE5];
				
				E5[lastFreeE5] = null;
				--lastFreeE5;
			}
		}
		//================================================6
		if(PL[getResIndex[returnResIndex]].VE6 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE6.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				E6[lastFreeE6].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VE6[i];
				E6[lastFreeE6].SetActive(true);

				PL[getResIndex[returnResIndex]].E6[i] = E6[lastFreeE6];
				PL[getResIndex[returnResIndex]].E6[i].GetComponent<EEE_KILL>().rest();
				if (plCon.GetCurrentSessionPoints() > ON_MOVE_DIST){
					PL[getResIndex[returnResIndex]].E6[i].GetComponent<EEE_KILL>().setHardMotion();
				}
				
				E6[lastFreeE6] = null;
				--lastFreeE6;
			}
		}
		//================================================B
		if(PL[getResIndex[returnResIndex]].VB != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VB.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				B[lastFreeB].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VB[i];
				// The int range is 0 to 9, so each bonus point is shown with a chance of 7 in 10.
				// Hidden bonus objects are still popped and recorded, and returnRes gives them
				// back like the shown ones.
				if(Random.Range(0, 10) < 7){
					B[lastFreeB].SetActive(true);
				}

				PL[getResIndex[returnResIndex]].B[i] = B[lastFreeB];
				// Reset on every spawn, whether the object was shown or not.
				PL[getResIndex[returnResIndex]].B[i].GetComponent<BonusBehaviour>().resetBonusToPlace();
				
				B[lastFreeB] = null;
				--lastFreeB;
			}
		}
		//================================================7
		if(PL[getResIndex[returnResIndex]].VE7 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE7.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				E7[lastFreeE7].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VE7[i];
				E7[lastFreeE7].SetActive(true);

				PL[getResIndex[returnResIndex]].E7[i] = E7[lastFreeE7];
				
				E7[lastFreeE7] = null;
				--lastFreeE7;
			}
		}

		//================================================PL1
		if(PL[getResIndex[returnResIndex]].VPL1 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL1.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				// Platforms are positioned and activated, then ResetSpear is called through the
				// RM1 entry at the same stack index.
				PL1[lastFreePL1].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VPL1[i];
				PL1[lastFreePL1].SetActive(true);
				RM1[lastFreePL1].ResetSpear();
				
				PL[getResIndex[returnResIndex]].PL1[i] = PL1[lastFreePL1];
				
				PL1[lastFreePL1] = null;
				--lastFreePL1;
			}
		}
		
		//================================================PL2
		if(PL[getResIndex[returnResIndex]].VPL2 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL2.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				PL2[lastFreePL2].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VPL2[i];
				PL2[lastFreePL2].SetActive(true);
				RM2[lastFreePL2].ResetSpear();
				
				PL[getResIndex[returnResIndex]].PL2[i] = PL2[lastFreePL2];
				
				PL2[lastFreePL2] = null;
				--lastFreePL2;
			}
		}
		//================================================PL3
		if(PL[getResIndex[returnResIndex]].VPL3 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL3.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				PL3[lastFreePL3].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VPL3[i];
				PL3[lastFreePL3].SetActive(true);
				RM3[lastFreePL3].ResetSpear();
				
				PL[getResIndex[returnResIndex]].PL3[i] = PL3[lastFreePL3];
				
				PL3[lastFreePL3] = null;
				--lastFreePL3;
			}
		}
		//================================================PL4
		if(PL[getResIndex[returnResIndex]].VPL4 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL4.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				PL4[lastFreePL4].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VPL4[i];
				PL4[lastFreePL4].SetActive(true);
				RM4[lastFreePL4].ResetSpear();
				
				PL[getResIndex[returnResIndex]].PL4[i] = PL4[lastFreePL4];
				
				PL4[lastFreePL4] = null;
				--lastFreePL4;
			}
		}
		//================================================PL5
		if(PL[getResIndex[returnResIndex]].VPL5 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL5.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				PL5[lastFreePL5].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VPL5[i];
				PL5[lastFreePL5].SetActive(true);
				RM5[lastFreePL5].ResetSpear();
				
				PL[getResIndex[returnResIndex]].PL5[i] = PL5[lastFreePL5];
				
				PL5[lastFreePL5] = null;
				--lastFreePL5;
			}
		}
		//================================================PL6
		if(PL[getResIndex[returnResIndex]].VPL6 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL6.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				PL6[lastFreePL6].transform.position = tmpGetDispl + PL[getResIndex[returnResIndex]].VPL6[i];
				PL6[lastFreePL6].SetActive(true);
				RM6[lastFreePL6].ResetSpear();
				
				PL[getResIndex[returnResIndex]].PL6[i] = PL6[lastFreePL6];
				
				PL6[lastFreePL6] = null;
				--lastFreePL6;
			}
		}
	}
	//---------------------
	private void returnRes(){

		// Pushes every object the layout in slot returnResIndex borrowed back onto its pool. The
		// whole body is skipped while isFirsON2 is set, because that slot was never spawned into;
		// the flag is cleared afterwards either way.
		if(!isFirsON2){
		int l_GO_len = 0;

		//================================================1
		if(PL[getResIndex[returnResIndex]].VE1 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE1.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				// Push: raises the counter first and then stores, the reverse of getRes, which
				// reads and then lowers it.
				++lastFreeE1;
				
				// E1, E2, E3, E6 and E7 objects are parked at stPos but left active; E4, E5 and
				// platforms are deactivated, and bonus objects get both.
				PL[getResIndex[returnResIndex]].E1[i].transform.position = stPos;
				
				E1[lastFreeE1] = PL[getResIndex[returnResIndex]].E1[i];
			}
		}

		//================================================2
		if(PL[getResIndex[returnResIndex]].VE2 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE2.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreeE2;
				
				PL[getResIndex[returnResIndex]].E2[i].transform.position = stPos;
				
				E2[lastFreeE2] = PL[getResIndex[returnResIndex]].E2[i];
			}
		}
		//================================================3
		if(PL[getResIndex[returnResIndex]].VE3 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE3.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreeE3;
				
				PL[getResIndex[returnResIndex]].E3[i].transform.position = stPos;
				
				E3[lastFreeE3] = PL[getResIndex[returnResIndex]].E3[i];
			}
		}
		//================================================4
		if(PL[getResIndex[returnResIndex]].VE4 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE4.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreeE4;
				
				// Because E4 objects are disabled here, getRes sets their angles and angVel before
				// enabling them again.
				PL[getResIndex[returnResIndex]].E4[i].SetActive(false);
				E4[lastFreeE4] = PL[getResIndex[returnResIndex]].E4[i];
			}
		}
		//================================================5
		if(PL[getResIndex[returnResIndex]].VE5 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE5.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreeE5;
				
				PL[getResIndex[returnResIndex]].E5[i].SetActive(false);
				E5[lastFreeE5] = PL[getResIndex[returnResIndex]].E5[i];
			}
		}
		//================================================6
		if(PL[getResIndex[returnResIndex]].VE6 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE6.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreeE6;
				
				PL[getResIndex[returnResIndex]].E6[i].transform.position = stPos;
				
				E6[lastFreeE6] = PL[getResIndex[returnResIndex]].E6[i];
			}
		}
		//================================================B
		if(PL[getResIndex[returnResIndex]].VB != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VB.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreeB;
				
				// Bonus objects are disabled so that the ones left hidden by the 7 in 10 roll in
				// getRes do not stay visible from their last use.
				PL[getResIndex[returnResIndex]].B[i].SetActive(false);
				PL[getResIndex[returnResIndex]].B[i].transform.position = stPos;
				
				B[lastFreeB] = PL[getResIndex[returnResIndex]].B[i];
			}
		}
		//================================================7
		if(PL[getResIndex[returnResIndex]].VE7 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VE7.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreeE7;
				
				PL[getResIndex[returnResIndex]].E7[i].transform.position = stPos;
				
				E7[lastFreeE7] = PL[getResIndex[returnResIndex]].E7[i];
			}
		}
		
		//================================================PL1
		if(PL[getResIndex[returnResIndex]].VPL1 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL1.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreePL1;
				
				PL[getResIndex[returnResIndex]].PL1[i].SetActive(false);
				
				PL1[lastFreePL1] = PL[getResIndex[returnResIndex]].PL1[i];
			}
		}
		//================================================PL2
		if(PL[getResIndex[returnResIndex]].VPL2 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL2.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreePL2;
				
				PL[getResIndex[returnResIndex]].PL2[i].SetActive(false);
				
				PL2[lastFreePL2] = PL[getResIndex[returnResIndex]].PL2[i];
			}
		}
		//================================================PL3
		if(PL[getResIndex[returnResIndex]].VPL3 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL3.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreePL3;
				
				PL[getResIndex[returnResIndex]].PL3[i].SetActive(false);
				
				PL3[lastFreePL3] = PL[getResIndex[returnResIndex]].PL3[i];
			}
		}
		//================================================PL4
		if(PL[getResIndex[returnResIndex]].VPL4 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL4.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreePL4;
				
				PL[getResIndex[returnResIndex]].PL4[i].SetActive(false);
				
				PL4[lastFreePL4] = PL[getResIndex[returnResIndex]].PL4[i];
			}
		}
		//================================================PL5
		if(PL[getResIndex[returnResIndex]].VPL5 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL5.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreePL5;
				
				PL[getResIndex[returnResIndex]].PL5[i].SetActive(false);
				
				PL5[lastFreePL5] = PL[getResIndex[returnResIndex]].PL5[i];
			}
		}
		//================================================PL6
		if(PL[getResIndex[returnResIndex]].VPL6 != null){
			l_GO_len = PL[getResIndex[returnResIndex]].VPL6.Length;
			
			for(int i = 0; i< l_GO_len; i++){
				++lastFreePL6;
				
				PL[getResIndex[returnResIndex]].PL6[i].SetActive(false);
				
				PL6[lastFreePL6] = PL[getResIndex[returnResIndex]].PL6[i];
			}
		}
		}

		// Cleared even when the body was skipped, so later swaps return whichever slot they step
		// to.
		isFirsON2 = false;
	}

	/// <summary>
	/// Empties whatever slots hold objects, spawns a fresh first layout and resets the extra-life
	/// star. removeInd decides how many slots to return.
	/// </summary>
	public void startGame(){

		GameState.setMainMenu(false);
		
		// Only slot 1 holds objects; isFirsON2 is cleared so that returnRes does not skip it.
		if(removeInd == 0){
			isFirsON2 = false;
			returnResIndex = 1;
			returnRes();
		}
		else if(removeInd > 0){

			// Both slots hold objects, so each is returned in turn. The first returnRes leaves
			// isFirsON2 false for the second.
			returnResIndex = 1;
			returnRes();

			returnResIndex = 0;
			returnRes();
		}

		// Every pool object is back in its pool here, so setFirstPanels can overwrite the slot
		// state.
		setFirstPanels();

		// Hidden so that a star shown earlier does not carry over into the new run.
		LiveStar.SetActive(false);
		// Next star at 700 points, the first multiple.
		nextLiveStarPoints = MAX_COUNT_LIVE;
	}

	/// <summary>
	/// Restarts the layouts like startGame but schedules the star from the current score: the
	/// threshold becomes the next multiple of 700 above it, so 1450 points give 2100. plCon must
	/// already have been found by Update.
	/// </summary>
	public void resetOnly(){
		startGame();

		nextLiveStarPoints = plCon.GetCurrentSessionPoints()/MAX_COUNT_LIVE*MAX_COUNT_LIVE+MAX_COUNT_LIVE;
	}
}
