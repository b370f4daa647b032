/*
 * Keeps a static table of four businesses and answers per-business queries against it, using
 * PlayerPrefs as the live game state for employees, stock and utilities. Start must run first to
 * fill the table. BusinessState joins three checks, drawing on EmployeeDataInst for productivity,
 * and UsesGoods then spends one unit of each good.
 */
using UnityEngine;

public class BusinessData : MonoBehaviour {

	struct Business{
		public string BusinessName;
		public string CurrentEmployeeCode;
		public int Productivity;
		public int Wage;
		public int Profit;
		public string Good1;
		public string Good2;
		public string Good3;
		public string Good4;
		public string Utility1;
		public string Utility2;
		public string Utility3;
		public string Utility4;
		public int Utility1Cost;
		public int Utility2Cost;
		public int Utility3Cost;
		public int Utility4Cost;
	}

	/// <summary>
	/// Static, so all instances share these rows; only indices 0–3 are filled, every loop scans
	/// just those four, and the getters return a fixed fallback when no name matches.
	/// </summary>
	static Business[] AllBusinesses = new Business[100];
	public EmployeeData EmployeeDataInst;

	// Use this for initialization
	void Start () {
		//Commercial Businesses
		AllBusinesses [0].BusinessName = "Lemonade Stand";
		AllBusinesses [1].BusinessName = "Hot Dog Cart";
		AllBusinesses [2].BusinessName = "Barber Shop";
		AllBusinesses [3].BusinessName = "Taxi Association";

		//Current Employees at Businesses
		AllBusinesses [0].CurrentEmployeeCode = PlayerPrefs.GetString (AllBusinesses [0].BusinessName);
		// Each business's assigned employee code is stored under the business's own name; a
		// missing key reads as an empty string.
		AllBusinesses [1].CurrentEmployeeCode = PlayerPrefs.GetString (AllBusinesses [1].BusinessName);
		AllBusinesses [2].CurrentEmployeeCode = PlayerPrefs.GetString (AllBusinesses [2].BusinessName);
		AllBusinesses [3].CurrentEmployeeCode = PlayerPrefs.GetString (AllBusinesses [3].BusinessName);

		//Productivity Demands
		AllBusinesses [0].Productivity = 5;
		AllBusinesses [1].Productivity = 5;
		AllBusinesses [2].Productivity = 10;
		AllBusinesses [3].Productivity = 10;

		//Good Demands
		AllBusinesses [0].Good1 = "Lemon";
		AllBusinesses [0].Good2 = "Cup";
		AllBusinesses [0].Good3 = "Sugar";
		// "None1" fills unused good and utility slots; it is a real PlayerPrefs key checked like
		// any other, so it must stay positive for GoodAndUtilityStatus to pass.
		AllBusinesses [0].Good4 = "None1";
		AllBusinesses [1].Good1 = "Bread";
		AllBusinesses [1].Good2 = "Sausage";
		AllBusinesses [1].Good3 = "None1";
		AllBusinesses [1].Good4 = "None1";
		AllBusinesses [2].Good1 = "Shaver";
		AllBusinesses [2].Good2 = "None1";
		AllBusinesses [2].Good3 = "None1";
		AllBusinesses [2].Good4 = "None1";
		AllBusinesses [3].Good1 = "Car";
		AllBusinesses [3].Good2 = "None1";
		AllBusinesses [3].Good3 = "None1";
		AllBusinesses [3].Good4 = "None1";

		//Utility Demands
		AllBusinesses [0].Utility1 = "LS Water";
		AllBusinesses [0].Utility2 = "None1";
		AllBusinesses [0].Utility3 = "None1";
		AllBusinesses [0].Utility4 = "None1";

		AllBusinesses [1].Utility1 = "HC Gas";
		AllBusinesses [1].Utility2 = "HC Water";
		AllBusinesses [1].Utility3 = "None1";
		AllBusinesses [1].Utility4 = "None1";

		AllBusinesses [2].Utility1 = "BS Electricity";
		AllBusinesses [2].Utility2 = "None1";
		AllBusinesses [2].Utility3 = "None1";
		AllBusinesses [2].Utility4 = "None1";

		AllBusinesses [3].Utility1 = "TA Gas";
		AllBusinesses [3].Utility2 = "None1";
		AllBusinesses [3].Utility3 = "None1";
		AllBusinesses [3].Utility4 = "None1";

		//Utility Costs
		AllBusinesses [0].Utility1Cost = 2;
		// Placeholder slots cost 0, so they add nothing to the utility total.
		AllBusinesses [0].Utility2Cost = 0;
		AllBusinesses [0].Utility3Cost = 0;
		AllBusinesses [0].Utility4Cost = 0;

		AllBusinesses [1].Utility1Cost = 7;
		AllBusinesses [1].Utility2Cost = 2;
		AllBusinesses [1].Utility3Cost = 0;
		AllBusinesses [1].Utility4Cost = 0;

		AllBusinesses [2].Utility1Cost = 21;
		AllBusinesses [2].Utility2Cost = 0;
		AllBusinesses [2].Utility3Cost = 0;
		AllBusinesses [2].Utility4Cost = 0;

		AllBusinesses [3].Utility1Cost = 37;
		AllBusinesses [3].Utility2Cost = 0;
		AllBusinesses [3].Utility3Cost = 0;
		AllBusinesses [3].Utility4Cost = 0;
			
		//Business Profits
		AllBusinesses [0].Profit = 30;
		AllBusinesses [1].Profit = 130;
		AllBusinesses [2].Profit = 230;
		AllBusinesses [3].Profit = 750;

	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Exact, case-sensitive match; e.g. "Barber Shop" gives 230, an unknown name 999.
	/// </summary>
	public int GetBusinessProfit(string SearchBusinessName){	
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBusinessName) {
				return AllBusinesses [x].Profit;
			}
		}
		return 999;
	}

	/// <summary>
	/// Returns "Error" for an unknown name, and "" if the business was never assigned.
	/// </summary>
	public string GetBusinessEmployeeCode(string SearchBusinessName){	
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBusinessName) {
				// Read again, as the employee may have changed since Start
				AllBusinesses [x].CurrentEmployeeCode = PlayerPrefs.GetString (AllBusinesses [x].BusinessName);
				return AllBusinesses [x].CurrentEmployeeCode;
			}
		}
		return "Error";
	}

	public int GetBusinessProductivity(string SearchBusinessName){	
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBusinessName) {
				return AllBusinesses [x].Productivity;
			}
		}
		return 999;
	}

	/// <summary>
	/// Counts a utility only when its flag is exactly 1; a missing key reads as 0. For "Hot Dog
	/// Cart" with both "HC Gas" and "HC Water" at 1 the total is 7 + 2 = 9, with only gas it is 7;
	/// an unknown name gives 0.
	/// </summary>
	public int GetCurrentUtilityCostForBusiness(string SearchBusinessName){
		int UtilityCost = 0;
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBusinessName) {
				if (PlayerPrefs.GetInt (AllBusinesses [x].Utility1) == 1) {
					UtilityCost += AllBusinesses [x].Utility1Cost;
				}
				if (PlayerPrefs.GetInt (AllBusinesses [x].Utility2) == 1) {
					UtilityCost += AllBusinesses [x].Utility2Cost;
				}
				if (PlayerPrefs.GetInt (AllBusinesses [x].Utility3) == 1) {
					UtilityCost += AllBusinesses [x].Utility3Cost;
				}
				if (PlayerPrefs.GetInt (AllBusinesses [x].Utility4) == 1) {
					UtilityCost += AllBusinesses [x].Utility4Cost;
				}
			}
		}
		return UtilityCost;
	}

	/// <summary>
	/// Returns 1 only when every good and utility key exists and holds a value above 0; one failing
	/// slot, or an unknown name, gives 0.
	/// </summary>
	public int GoodAndUtilityStatus(string SearchBusinessName){	
		int GoodStatus = 1;
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBusinessName) {

				if (PlayerPrefs.GetInt (AllBusinesses [x].Good1) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Good1) == false) {
					GoodStatus = 0;
				}

				if (PlayerPrefs.GetInt (AllBusinesses [x].Good2) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Good2) == false) {
					GoodStatus = 0;
				}

				if (PlayerPrefs.GetInt (AllBusinesses [x].Good3) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Good3) == false) {
					GoodStatus = 0;
				}

				if (PlayerPrefs.GetInt (AllBusinesses [x].Good4) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Good4) == false) {
					GoodStatus = 0;
				}
					
				// Utilities pass here on any positive value, though the cost total only counts a
				// flag of exactly 1.
				if (PlayerPrefs.GetInt (AllBusinesses [x].Utility1) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Utility1) == false) {
					GoodStatus = 0;
				}

				if (PlayerPrefs.GetInt (AllBusinesses [x].Utility2) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Utility2) == false) {
					GoodStatus = 0;
				}

				if (PlayerPrefs.GetInt (AllBusinesses [x].Utility3) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Utility3) == false) {
					GoodStatus = 0;
				}

				if (PlayerPrefs.GetInt (AllBusinesses [x].Utility4) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Utility4) == false) {
					GoodStatus = 0;
				}
					return GoodStatus;
			}
		}
		return 0;
	}

	/// <summary>
	/// Takes one unit from each good key with no floor, so a count of 0 becomes -1; an unknown name
	/// changes nothing.
	/// </summary>
	public void UsesGoods(string SearchBusinessName){	
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBusinessName) {
			
				PlayerPrefs.SetInt (AllBusinesses [x].Good1, AddValue (PlayerPrefs.GetInt (AllBusinesses [x].Good1), -1));
				PlayerPrefs.SetInt (AllBusinesses [x].Good2, AddValue (PlayerPrefs.GetInt (AllBusinesses [x].Good2), -1));
				PlayerPrefs.SetInt (AllBusinesses [x].Good3, AddValue (PlayerPrefs.GetInt (AllBusinesses [x].Good3), -1));
				PlayerPrefs.SetInt (AllBusinesses [x].Good4, AddValue (PlayerPrefs.GetInt (AllBusinesses [x].Good4), -1));
				// Each placeholder slot decremented "None1" above, so it is put back to 1 to keep
				// unused slots passing GoodAndUtilityStatus; e.g. Hot Dog Cart lowers it twice
				// before this reset.
				PlayerPrefs.SetInt ("None1", 1);
			}
		}

	}

	/// <summary>
	/// Returns 1 when, in order, the business's name key exists and is not "None", its employee
	/// reaches the Productivity demand, and all goods and utilities are present; else 0. E.g.
	/// Barber Shop needs 10: employee "2" (10) passes, "1" (5) fails. A code absent from
	/// EmployeeData's table reads as 999 and meets any demand. EmployeeDataInst must be assigned.
	/// </summary>
	public int BusinessState(string BusinessName){	
			if (PlayerPrefs.HasKey (BusinessName) && PlayerPrefs.GetString (BusinessName) != "None") {
				if (EmployeeDataInst.GetEmployeeProductivity (GetBusinessEmployeeCode (BusinessName)) >= GetBusinessProductivity (BusinessName)) {
					if (GoodAndUtilityStatus (BusinessName) == 1) {
						return 1;
					}
				}
			}
		return 0;
	}

	int AddValue(int Variable, int ValueToAdd){
		return Variable + ValueToAdd;
	}
}
