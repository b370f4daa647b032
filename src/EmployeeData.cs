/*
 * Holds a static table of twenty employees keyed by code strings and answers productivity and wage
 * lookups for other scripts such as BusinessData. Start fills the table; before it runs, codes are
 * null and every lookup returns 999.
 */
using UnityEngine;

public class EmployeeData : MonoBehaviour {

	struct Employee{
		public string EmployeeCode;
		public int Productivity;
		public int ContractLength;
		public int Wage;
	}

	/// <summary>
	/// Static and shared by all instances; of the 100 slots, indices 0–19 are filled and scanned.
	/// </summary>
	static Employee[] AllEmployees = new Employee[100];

	public string EmployeeToFind;

	// Use this for initialization
	void Start () {
		// Codes "1"–"10" and "1f"–"10f" form two series with identical stats: the n-th entry of
		// each has productivity 5n and wage 2^(n-1), so "4" and "4f" both give 20 and 8.
		AllEmployees[0].EmployeeCode = "1";
		AllEmployees[1].EmployeeCode = "2";
		AllEmployees[2].EmployeeCode = "3";
		AllEmployees[3].EmployeeCode = "4";
		AllEmployees[4].EmployeeCode = "5";
		AllEmployees[5].EmployeeCode = "6";
		AllEmployees[6].EmployeeCode = "7";
		AllEmployees[7].EmployeeCode = "8";
		AllEmployees[8].EmployeeCode = "9";
		AllEmployees[9].EmployeeCode = "10";
		AllEmployees[10].EmployeeCode = "1f";
		AllEmployees[11].EmployeeCode = "2f";
		AllEmployees[12].EmployeeCode = "3f";
		AllEmployees[13].EmployeeCode = "4f";
		AllEmployees[14].EmployeeCode = "5f";
		AllEmployees[15].EmployeeCode = "6f";
		AllEmployees[16].EmployeeCode = "7f";
		AllEmployees[17].EmployeeCode = "8f";
		AllEmployees[18].EmployeeCode = "9f";
		AllEmployees[19].EmployeeCode = "10f";

		AllEmployees[0].Productivity = 5;
		AllEmployees[1].Productivity = 10;
		AllEmployees[2].Productivity = 15;
		AllEmployees[3].Productivity = 20;
		AllEmployees[4].Productivity = 25;
		AllEmployees[5].Productivity = 30;
		AllEmployees[6].Productivity = 35;
		AllEmployees[7].Productivity = 40;
		AllEmployees[8].Productivity = 45;
		AllEmployees[9].Productivity = 50;
		AllEmployees[10].Productivity = 5;
		AllEmployees[11].Productivity = 10;
		AllEmployees[12].Productivity = 15;
		AllEmployees[13].Productivity = 20;
		AllEmployees[14].Productivity = 25;
		AllEmployees[15].Productivity = 30;
		AllEmployees[16].Productivity = 35;
		AllEmployees[17].Productivity = 40;
		AllEmployees[18].Productivity = 45;
		AllEmployees[19].Productivity = 50;

		AllEmployees[0].Wage = 1;
		AllEmployees[1].Wage = 2;
		AllEmployees[2].Wage = 4;
		AllEmployees[3].Wage = 8;
		AllEmployees[4].Wage = 16;
		AllEmployees[5].Wage = 32;
		AllEmployees[6].Wage = 64;
		AllEmployees[7].Wage = 128;
		AllEmployees[8].Wage = 256;
		AllEmployees[9].Wage = 512;
		AllEmployees[10].Wage = 1;
		AllEmployees[11].Wage = 2;
		AllEmployees[12].Wage = 4;
		AllEmployees[13].Wage = 8;
		AllEmployees[14].Wage = 16;
		AllEmployees[15].Wage = 32;
		AllEmployees[16].Wage = 64;
		AllEmployees[17].Wage = 128;
		AllEmployees[18].Wage = 256;
		AllEmployees[19].Wage = 512;
		}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Exact string match over the first 20 entries; 999 when no code matches, including "" or
	/// "None".
	/// </summary>
	public int GetEmployeeProductivity(string SearchEmployeeCode){	
		for (int x = 0; x < 20; x++) {
			if (AllEmployees [x].EmployeeCode == SearchEmployeeCode) {
				return AllEmployees [x].Productivity;
			}
		}
		return 999;
	}

	/// <summary>
	/// Same search as productivity, with the same 999 fallback.
	/// </summary>
	public int GetEmployeeWage(string SearchEmployeeCode){	
		for (int x = 0; x < 20; x++) {
			if (AllEmployees [x].EmployeeCode == SearchEmployeeCode) {
				return AllEmployees [x].Wage;
			}
		}
		return 999;
	}
}
