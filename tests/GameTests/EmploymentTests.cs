/*
 * Exercises the employment screens: opening the menu for a business from Home and going back,
 * paging through locations and their employees, choosing an employee along with its demands,
 * bounding an offer's wage, days and benefits, and hiring. Commands click script methods by name,
 * and results are read from animator states, texts, saved values and the recorded sounds. Waits
 * come between a scene or page change and the checks on it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EmploymentTests : GameTest
{
    [Fact]
    public void EmploymentMenuOpensForTheBusinessAndGoesBackHome()
    {
        // The business name passed to OpenEmploymentMenu reappears as the Business Name state
        // after the load.
        Play("scene Home", "click BusinessController OpenEmploymentMenu Hot Dog Cart", "wait 0.1");
        Assert.Equal("Hot Dog Cart", State("Business Name"));

        Play("click EmploymentScript GoToScene Home", "wait 0.1");
        // Back Home, the Employment object is gone and Game carries HomeScript.
        Assert.Null(Find("Employment"));
        Assert.NotNull(Find("Game").GetComponent<HomeScript>());
    }

    [Fact]
    public void LocationsListTheirEmployeesWithTheArrowsGreyedAtTheEnds()
    {
        // Prev on the first location is refused with Error, and its left arrow shows the greyed
        // Left Nav NA state.
        Play("scene EmploymentBase", "wait 1.5", "click EmploymentScript LocationNav Prev");
        Assert.Equal(new[] { "Employee 1(Clone)", "Employee 2(Clone)", "Employee 3(Clone)" }, Employees());
        Assert.Equal("Left Nav NA", State("Left Nav"));
        Assert.Equal(new[] { "Error" }, Engine.Sounds);

        // Each Next replaces the listed employees: Arima lists 4, 5 and 1f, and leaving the first
        // location turns the left arrow back on.
        Play("click EmploymentScript LocationNav Next", "wait 1.5");
        Assert.Equal("Arima", State("Location"));
        Assert.Equal(new[] { "Employee 4(Clone)", "Employee 5(Clone)", "Employee 1f(Clone)" }, Employees());
        Assert.Equal("Left Nav", State("Left Nav"));

        // Sando is the last of the three locations: its right arrow is greyed, and a further Next
        // only plays Error and leaves the location unchanged.
        Play("click EmploymentScript LocationNav Next", "wait 1.5");
        Assert.Equal("Sando", State("Location"));
        Assert.Equal("Right Nav NA", State("Right Nav"));
        Engine.Sounds.Clear();
        Play("click EmploymentScript LocationNav Next");
        Assert.Equal(new[] { "Error" }, Engine.Sounds);
        Assert.Equal("Sando", State("Location"));
    }

    /// <summary>
    /// Gives the names of live objects that carry an EmployeeSelector, in Engine.Live's order. The
    /// asserts compare these lists exactly, order included.
    /// </summary>
    static string[] Employees() =>
        Engine.Live.Where(o => o.GetComponent<EmployeeSelector>() != null).Select(o => o.name).ToArray();

    [Fact]
    public void TouchingAnEmployeeSelectsItAndASecondTouchClearsIt()
    {
        Play("scene EmploymentBase", "wait 1.5", "click EmployeeSelector TouchEmployee 1", "click EmployeeSelector SelectEmployee 2",
            "click EmployeeSelector SetWageDemand 3", "click EmployeeSelector SetBenefitDemand01 Pension",
            "click EmployeeSelector SetBenefitDemand02 None", "click EmployeeSelector SetBenefitDemand03 None", "click EmployeeSelector SetBenefitDemand04 Vacation");
        // The indicator moves to the y of the chosen slot, Employee Pos 2, and the face shows
        // employee 2. The wage demand and the four benefit demands are saved as given, under
        // BenefitDemand01 to 04.
        Assert.Equal(Find("Content/Employee Pos 2").transform.localPosition.y, Find("Content/Employee Indicator(Clone)").transform.localPosition.y);
        Assert.Equal("2", State("Employee Face"));
        Assert.Equal(3, Pref("WageDemand"));
        Assert.Equal(new[] { "Pension", "None", "None", "Vacation" }, new[] { "01", "02", "03", "04" }.Select(n => PlayerPrefs.GetString("BenefitDemand" + n)));

        // Repeating the touch and select on the selected employee removes the indicator and saves
        // Default as the selection.
        Play("click EmployeeSelector TouchEmployee 1", "click EmployeeSelector SelectEmployee 2");
        Assert.Null(Find("Content/Employee Indicator(Clone)"));
        Assert.Equal("Default", State("Employee Face"));
        Assert.Equal("Default", PlayerPrefs.GetString("EmployeeSelected"));
    }

    [Fact]
    public void AnOfferStaysWithinItsBoundsAndBenefitsToggle()
    {
        // With Wage and Time not yet saved, decreasing either is refused with Error, and one
        // increase shows $1 and 1 Days.
        Play("scene EmploymentBase", "click EmploymentScript NavigateWage Decrease", "click EmploymentScript NavigateTime Decrease");
        Assert.Equal(new[] { "Error", "Error" }, Engine.Sounds);
        Play("click EmploymentScript NavigateWage Increase", "click EmploymentScript NavigateTime Increase");
        Assert.Equal("$1", Text("Wage"));
        Assert.Equal("1 Days", Text("Time"));

        // At the upper bounds, $100 and 6 days, increases are refused and the values stay.
        PlayerPrefs.SetInt("Wage", 100);
        PlayerPrefs.SetInt("Time", 6);
        Engine.Sounds.Clear();
        Play("click EmploymentScript NavigateWage Increase", "click EmploymentScript NavigateTime Increase");
        Assert.Equal(new[] { "Error", "Error" }, Engine.Sounds);
        Assert.Equal("$100", Text("Wage"));
        Assert.Equal("6 Days", Text("Time"));

        Play("click EmploymentScript ToggleBenefits Pension");
        Assert.Equal("On", State("Pension"));
        // The pattern takes a cost shown as "(- $" followed by three digits with no leading zero,
        // so 100 to 999.
        Assert.Matches(@"^\(- \$[1-9]\d\d\)$", Text("Pension/Cost"));
        Play("click EmploymentScript ToggleBenefits Pension");
        Assert.Equal("Off", State("Pension"));
        Assert.Equal("", Text("Pension/Cost"));
    }

    [Fact]
    public void HiringMeetsTheDemandsAndPaysForTheBenefits()
    {
        // The cart is owned with no employee, and Default_Employeer names it as the business the
        // hire goes to.
        SavedGame(5000, "Hot Dog Cart");
        PlayerPrefs.SetString("Default_Employeer", "Hot Dog Cart");
        Play("scene EmploymentBase", "wait 1.5", "click EmployeeSelector TouchEmployee 0", "click EmployeeSelector SelectEmployee 1",
            "click EmployeeSelector SetWageDemand 1", "click EmployeeSelector SetBenefitDemand01 Health Care",
            "click EmployeeSelector SetBenefitDemand02 None", "click EmployeeSelector SetBenefitDemand03 None", "click EmployeeSelector SetBenefitDemand04 None",
            "click EmploymentScript HireEmployee");
        // The offer misses the employee's wage demand of 1 and its Health Care demand. So the Hire
        // Button is Off, hiring plays Error and the cart keeps None.
        Assert.Equal("Off", State("Hire Button"));
        Assert.Contains("Error", Engine.Sounds);
        Assert.Equal("None", PlayerPrefs.GetString("Hot Dog Cart"));

        Play("click EmploymentScript NavigateWage Increase", "click EmploymentScript ToggleBenefits Health Care");
        Assert.Equal("On", State("Hire Button"));
        // The cost text reads "(- $NNN)", and [4..^1] drops the four leading characters and the
        // closing bracket, e.g. "(- $250)" → "250".
        int benefitsCost = int.Parse(Text("Health Care/Cost")[4..^1]);
        Play("click EmploymentScript HireEmployee");
        Assert.Equal("1", PlayerPrefs.GetString("Hot Dog Cart"));
        // Hiring takes only the benefit cost from cash. It saves the employee under the business
        // name and the wage under the business name plus Wage.
        Assert.Equal(5000 - benefitsCost, Pref("PlayerCash"));
        Assert.Equal(1, Pref("Hot Dog CartWage"));
        Assert.Equal("Owned", State("Hire Button"));

        // An employee already hired can't be hired again.
        Engine.Sounds.Clear();
        // A second hire plays only Error and charges nothing more.
        Play("click EmploymentScript HireEmployee");
        Assert.Equal(new[] { "Error" }, Engine.Sounds);
        Assert.Equal(5000 - benefitsCost, Pref("PlayerCash"));
    }
}
