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
		public string Unitily1;
		public string Unitily2;
		public string Unitily3;
		public string Unitily4;
		public int Unitily1Cost;
		public int Unitily2Cost;
		public int Unitily3Cost;
		public int Unitily4Cost;
	}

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

		//Unitility Demands
		AllBusinesses [0].Unitily1 = "LS Water";
		AllBusinesses [0].Unitily2 = "None1";
		AllBusinesses [0].Unitily3 = "None1";
		AllBusinesses [0].Unitily4 = "None1";

		AllBusinesses [1].Unitily1 = "HC Gas";
		AllBusinesses [1].Unitily2 = "HC Water";
		AllBusinesses [1].Unitily3 = "None1";
		AllBusinesses [1].Unitily4 = "None1";

		AllBusinesses [2].Unitily1 = "BS Electricity";
		AllBusinesses [2].Unitily2 = "None1";
		AllBusinesses [2].Unitily3 = "None1";
		AllBusinesses [2].Unitily4 = "None1";

		AllBusinesses [3].Unitily1 = "TA Gas";
		AllBusinesses [3].Unitily2 = "None1";
		AllBusinesses [3].Unitily3 = "None1";
		AllBusinesses [3].Unitily4 = "None1";

		//Unitility Costs
		AllBusinesses [0].Unitily1Cost = 2;
		AllBusinesses [0].Unitily2Cost = 0;
		AllBusinesses [0].Unitily3Cost = 0;
		AllBusinesses [0].Unitily4Cost = 0;

		AllBusinesses [1].Unitily1Cost = 7;
		AllBusinesses [1].Unitily2Cost = 2;
		AllBusinesses [1].Unitily3Cost = 0;
		AllBusinesses [1].Unitily4Cost = 0;

		AllBusinesses [2].Unitily1Cost = 21;
		AllBusinesses [2].Unitily2Cost = 0;
		AllBusinesses [2].Unitily3Cost = 0;
		AllBusinesses [2].Unitily4Cost = 0;

		AllBusinesses [3].Unitily1Cost = 37;
		AllBusinesses [3].Unitily2Cost = 0;
		AllBusinesses [3].Unitily3Cost = 0;
		AllBusinesses [3].Unitily4Cost = 0;
			
		//Business Profits
		AllBusinesses [0].Profit = 30;
		AllBusinesses [1].Profit = 130;
		AllBusinesses [2].Profit = 230;
		AllBusinesses [3].Profit = 750;

	}
	
	// Update is called once per frame
	void Update () {
	}

	public int GetBusinessProfit(string SearchBuninessName){	
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBuninessName) {
				return AllBusinesses [x].Profit;
			}
		}
		return 999;
	}

	public string GetBusinessEmployeeCode(string SearchBuninessName){	
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBuninessName) {
				// Read again, as the employee may have changed since Start
				AllBusinesses [x].CurrentEmployeeCode = PlayerPrefs.GetString (AllBusinesses [x].BusinessName);
				return AllBusinesses [x].CurrentEmployeeCode;
			}
		}
		return "Error";
	}

	public int GetBusinessProductivity(string SearchBuninessName){	
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBuninessName) {
				return AllBusinesses [x].Productivity;
			}
		}
		return 999;
	}

	public int GetCurrentUtilityCostForBusiness(string SearchBuninessName){
		int UtilityCost = 0;
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBuninessName) {
				if (PlayerPrefs.GetInt (AllBusinesses [x].Unitily1) == 1) {
					UtilityCost += AllBusinesses [x].Unitily1Cost;
				}
				if (PlayerPrefs.GetInt (AllBusinesses [x].Unitily2) == 1) {
					UtilityCost += AllBusinesses [x].Unitily2Cost;
				}
				if (PlayerPrefs.GetInt (AllBusinesses [x].Unitily3) == 1) {
					UtilityCost += AllBusinesses [x].Unitily3Cost;
				}
				if (PlayerPrefs.GetInt (AllBusinesses [x].Unitily4) == 1) {
					UtilityCost += AllBusinesses [x].Unitily4Cost;
				}
			}
		}
		return UtilityCost;
	}

	public int GoodAndUtilityStatus(string SearchBuninessName){	
		int GoodStatus = 1;
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBuninessName) {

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
					
				if (PlayerPrefs.GetInt (AllBusinesses [x].Unitily1) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Unitily1) == false) {
					GoodStatus = 0;
				}

				if (PlayerPrefs.GetInt (AllBusinesses [x].Unitily2) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Unitily2) == false) {
					GoodStatus = 0;
				}

				if (PlayerPrefs.GetInt (AllBusinesses [x].Unitily3) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Unitily3) == false) {
					GoodStatus = 0;
				}

				if (PlayerPrefs.GetInt (AllBusinesses [x].Unitily4) <= 0 || PlayerPrefs.HasKey (AllBusinesses [x].Unitily4) == false) {
					GoodStatus = 0;
				}
					return GoodStatus;
			}
		}
		return 0;
	}

	public void UsesGoods(string SearchBuninessName){	
		for (int x = 0; x < 4; x++) {
			if (AllBusinesses [x].BusinessName == SearchBuninessName) {
			
				PlayerPrefs.SetInt (AllBusinesses [x].Good1, AddValue (PlayerPrefs.GetInt (AllBusinesses [x].Good1), -1));
				PlayerPrefs.SetInt (AllBusinesses [x].Good2, AddValue (PlayerPrefs.GetInt (AllBusinesses [x].Good2), -1));
				PlayerPrefs.SetInt (AllBusinesses [x].Good3, AddValue (PlayerPrefs.GetInt (AllBusinesses [x].Good3), -1));
				PlayerPrefs.SetInt (AllBusinesses [x].Good4, AddValue (PlayerPrefs.GetInt (AllBusinesses [x].Good4), -1));
				PlayerPrefs.SetInt ("None1", 1);
			}
		}

	}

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
