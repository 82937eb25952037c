/*
 * Checks the Energy Viewer's lens and tag data objects, and the dial and slider bands, against
 * database rows that the tests insert themselves. Appliance and Reading write rows through Sql,
 * which passes its values to MySqlDBUtil.ExecuteQuery as @p0, @p1 and so on by position. Each test
 * then builds a lens from the appliance's AR tag id, or a tag from the appliance id. It compares
 * their wattages, kWh totals and significant points with values traced from the inserted readings.
 * xUnit builds a new instance for each test, so the constructor's cleanup runs before every one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EngergyViewer;
using EngergyViewer.DataObject;
using MySql.Data.MySqlClient;
using Xunit;

namespace MeldaRel.Tests
{
	/// <summary>
	/// The Energy Viewer's data against the database that its settings name (MariaDB, created from
	/// 001_EngergyViewer/db/); each test inserts its own appliances (ids from 900) and readings.
	/// </summary>
	public class EnergyViewerTests : IDisposable
	{
		/// <summary>
		/// Midnight of the day the class is first used; the day-based readings are laid out from
		/// it.
		/// </summary>
		private static readonly DateTime today = DateTime.Today;
		private readonly DateTime now;

		public EnergyViewerTests()
		{
			// Removes appliance rows with ids from 900 left by an earlier run before anything is
			// inserted. Tests reuse some ids, such as 904, so each one needs them free.
			Dispose();
			// Drops the fraction of a second, so 12:00:05.731 becomes 12:00:05. Times built from
			// now can then be compared exactly with timestamps read back, as in the
			// significant-point test.
			now = new DateTime(DateTime.Now.Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond);
		}

		public void Dispose()
		{
			Sql("delete from applianceartable where applianceid >= 900");
		}

		private static DataTable Sql(string sql, params object[] values)
		{
			// Each value becomes @p0, @p1, … by its position, matching the placeholders in the
			// statements.
			MySqlParameter[] parameters = values.Select((v, i) => new MySqlParameter("@p" + i, v)).ToArray();
			DataSet result = MySqlDBUtil.ExecuteQuery(sql, parameters);
			// Inserts and deletes yield no result table, so callers get null; queries get their
			// first table.
			return result.Tables.Count == 0 ? null : result.Tables[0];
		}

		private static void Appliance(int id, string name, float averageWattageWhenOn)
		{
			// The AR tag id is the appliance id plus 9000, so a lens finds appliance 901 as 9901.
			Sql("insert into applianceartable (applianceid, ARTagID, applianceName, location, powerstates, description, averageWattageWhenOn) values (@p0, @p1, @p2, 'kitchen', 'on/standby/off', 'test', @p3)",
				id, id + 9000, name, averageWattageWhenOn);
		}

		private static void Reading(int id, DateTime time, float wattage, string powerstate)
		{
			Sql("insert into wattagereading (applianceid, timestamp, wattage, powerstate) values (@p0, @p1, @p2, @p3)", id, time, wattage, powerstate);
		}

		[Fact]
		public void LensWattageIsLiveOrTheTimeWeightedAverageOfTheSliderWindow()
		{
			Appliance(901, "Kettle", 100);
			Reading(901, now.AddHours(-2), 100, "on");
			Reading(901, now.AddMinutes(-40), 40, "on");
			Reading(901, now.AddMinutes(-10), 5, "standby");
			EnergyLenseDataObject lens = new EnergyLenseDataObject(9901);

			// The CURRENT band takes the latest reading as it stands: 5 W on standby.
			Assert.True(lens.UpdateWattageByTimeStamp(SliderInterval.WattageSliderTimeSpan[SliderInterval.CURRENT]));
			Assert.Equal(5f, lens.Wattage);
			Assert.Equal("standby", lens.PowerState);
			// The 100 W reading before the window covers its first 20 minutes, 40 W the next 30 and
			// the running 5 W reading the 10 up to now: 195000 W·s / 3600 s.
			Assert.True(lens.UpdateWattageByTimeStamp(SliderInterval.WattageSliderTimeSpan[SliderInterval.LAST_1_HR]));
			// A range rather than exactly 54.1667 absorbs float rounding.
			Assert.InRange(lens.Wattage, 54.0f, 54.2f);
			// No reading starts in the last 5 minutes: the running 5 W reading covers them all.
			Assert.True(lens.UpdateWattageByTimeStamp(TimeSpan.FromMinutes(5)));
			Assert.Equal(5f, lens.Wattage);

			// No appliance has tag 9999, and the constructor throws IndexOutOfRangeException.
			Assert.Throws<IndexOutOfRangeException>(() => new EnergyLenseDataObject(9999));
		}

		[Fact]
		public void LensTotalsOfTheLastDaysAndTheirRatioToTheAllDayOnBaseline()
		{
			Appliance(902, "Heater", 125);
			Reading(902, today.AddDays(-1), 250, "on");
			Reading(902, today.AddDays(-1).AddHours(12), 62.5f, "standby");
			Reading(902, today, 0, "off");
			EnergyLenseDataObject lens = new EnergyLenseDataObject(9902);

			// Yesterday 3 kWh on and 0.75 kWh on standby, today 0: 3.75 kWh against 125 W all day
			// for the two days, 6 kWh.
			Assert.Equal(2, lens.UpdateTotalKWHByNumberOfDate(1).Tables[0].Rows.Count);
			Assert.Equal(3.75f, lens.TotalKWH_CO2_Cost_EfficiencyValue);
			// 3.75 / 6 = 0.625, which the lens holds as 0.62.
			Assert.Equal(0.62f, lens.Ratio);
			lens.UpdateTotalCO2_COST_Efficency_ByNumberOfDate(Dial.CO2_MODE, 1);
			// CO2 is half the kWh here (3.75 gives 1.875, held as 1.87); the ratio stays the same
			// across modes.
			Assert.Equal(1.87f, lens.TotalKWH_CO2_Cost_EfficiencyValue);
			Assert.Equal(0.62f, lens.Ratio);
			lens.UpdateTotalCO2_COST_Efficency_ByNumberOfDate(Dial.COST_MODE, 1);
			// Cost is a fifth of the kWh: 3.75 × 0.2 = 0.75.
			Assert.Equal(0.75f, lens.TotalKWH_CO2_Cost_EfficiencyValue);
			lens.UpdateTotalCO2_COST_Efficency_ByNumberOfDate(Dial.EFFICIENCY_MODE, 1);
			// 20 matches the 0.75 kWh spent on standby as a percentage of the 3.75 kWh used.
			Assert.Equal(20f, lens.TotalKWH_CO2_Cost_EfficiencyValue);
			// Days with no kWh at all waste none.
			Appliance(904, "Fan", 0);
			Reading(904, today.AddDays(-1), 0, "off");
			EnergyLenseDataObject idle = new EnergyLenseDataObject(9904);
			idle.UpdateTotalCO2_COST_Efficency_ByNumberOfDate(Dial.EFFICIENCY_MODE, 1);
			Assert.Equal(0f, idle.TotalKWH_CO2_Cost_EfficiencyValue);

			Appliance(903, "Lamp", 40);
			EnergyLenseDataObject empty = new EnergyLenseDataObject(9903);
			// An appliance with no readings makes both methods throw a plain Exception;
			// Assert.Throws demands that exact type.
			Assert.Equal("Empty DataSet", Assert.Throws<Exception>(() => empty.UpdateTotalKWHByNumberOfDate(6)).Message);
			Assert.Equal("Empty DataSet", Assert.Throws<Exception>(() => empty.UpdateTotalCO2_COST_Efficency_ByNumberOfDate(Dial.COST_MODE, 6)).Message);
		}

		[Fact]
		public void LensSignificantPointsAreTheWattageChanges()
		{
			Appliance(904, "Fridge", 80);
			Appliance(905, "Radio", 10);
			Reading(904, now.AddHours(-3), 100, "on");
			Reading(905, now.AddHours(-3), 7, "on");
			Reading(904, now.AddHours(-2), 100, "on");
			Reading(904, now.AddHours(-1), 40, "on");
			Reading(904, now.AddMinutes(-30), 40, "on");
			Reading(904, now.AddMinutes(-10), 5, "standby");
			EnergyLenseDataObject lens = new EnergyLenseDataObject(9904);

			// Only appliance 904's readings count. Inside the window, the 100 W at -2 h repeats
			// the 100 W at -3 h and the 40 W at -30 min repeats the one at -1 h, so only the
			// changes to 40 W and to 5 W remain.
			DataTable points = lens.GetSignificantPointOfData(now.AddMinutes(-150)).Tables[0];
			Assert.Equal(new[] { 40f, 5f }, points.Rows.Cast<DataRow>().Select(r => (float)r[0]));
			Assert.Equal(new[] { now.AddHours(-1), now.AddMinutes(-10) }, points.Rows.Cast<DataRow>().Select(r => (DateTime)r[1]));
			// The latest change before -20 min is the 40 W at -1 h; before -90 min it is 100 W.
			Assert.Equal(40f, lens.GetLastSigPointEarlierThanATimeStamp(now.AddMinutes(-20)));
			Assert.Equal(100f, lens.GetLastSigPointEarlierThanATimeStamp(now.AddMinutes(-90)));
			Assert.Equal(5f, lens.GetCurrentWattage());
		}

		[Fact]
		public void TagLoadsTheApplianceAndConfigureDeviceUpdatesIt()
		{
			Appliance(906, "Toaster", 800);
			// Unlike the lens, a tag is built from the appliance id itself.
			TagDataObject tag = new TagDataObject(906);
			Assert.Equal("Toaster", tag.ApplianceName);
			Assert.Equal(800f, tag.AverageWattageWhenON);
			Assert.Equal("kitchen", tag.Location);

			// A comma decimal separator must not reach the statement.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// Under de-DE, 750.5 would format as 750,5. The values also carry quotes, apostrophes
			// and a backslash that must come back unchanged.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try { tag.ConfigureDevice("Bob's \"toaster\"", 750.5f, "on/off", "C:\\kitchen", "it's 'new'"); }
			finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
			// Reloads from the table, so the asserts see stored values rather than the object's
			// own fields.
			tag = new TagDataObject(906);
			Assert.Equal("Bob's \"toaster\"", tag.ApplianceName);
			Assert.Equal(750.5f, tag.AverageWattageWhenON);
			Assert.Equal("on/off", tag.PowerStates);
			Assert.Equal("C:\\kitchen", tag.Location);
			Assert.Equal("it's 'new'", tag.Description);
		}

		[Fact]
		public void TagDailyValuesByModeAndTheDatesWithData()
		{
			Appliance(907, "Washer", 125);
			Reading(907, today.AddDays(-2), 250, "on");
			Reading(907, today.AddDays(-2).AddHours(12), 62.5f, "standby");
			Reading(907, today.AddDays(-1), 250, "on");
			Reading(907, today.AddDays(-1).AddHours(6), 0, "off");
			Reading(907, today, 0, "off");
			TagDataObject tag = new TagDataObject(907);
			List<DateTime> selected = new List<DateTime> { today.AddDays(-2), today.AddDays(-1) };

			DataTable co2 = tag.QueryKWH_CO2_COST_EfficiencyByTimeFrame(selected, Dial.CO2_MODE).Tables[0];
			// Column 0 is kWh. Two days ago, 12 h at 250 W plus 12 h at 62.5 W gives 3.75.
			// Yesterday, 6 h at 250 W gives 1.5, then the appliance is off.
			Assert.Equal(new[] { 3.75, 1.5 }, co2.Rows.Cast<DataRow>().Select(r => (double)r[0]));
			Assert.Equal(selected, co2.Rows.Cast<DataRow>().Select(r => (DateTime)r[1]));
			// Column 2 holds the mode's value; CO2 is half the kWh.
			Assert.Equal(new[] { 1.875, 0.75 }, co2.Rows.Cast<DataRow>().Select(r => (double)r[2]));
			DataTable cost = tag.QueryKWH_CO2_COST_EfficiencyByTimeFrame(selected, Dial.COST_MODE).Tables[0];
			// Cost is a fifth of the kWh; rounding to 6 places hides the floating-point error of
			// 1.5 × 0.2.
			Assert.Equal(new[] { 0.75, 0.3 }, cost.Rows.Cast<DataRow>().Select(r => Math.Round((double)r[2], 6)));
			DataTable inefficient = tag.QueryKWH_CO2_COST_EfficiencyByTimeFrame(selected, Dial.EFFICIENCY_MODE).Tables[0];
			// In efficiency mode, column 2 is the standby kWh: 0.75 two days ago and none
			// yesterday.
			Assert.Equal(new[] { 0.75, 0.0 }, inefficient.Rows.Cast<DataRow>().Select(r => (double)r[2]));
			// No selection is today.
			Assert.Equal(today, tag.QueryKWH_CO2_COST_EfficiencyByTimeFrame(null, Dial.KWH_MODE).Tables[0].Rows[0][1]);
			// A selected day with no readings throws.
			Assert.Throws<Exception>(() => tag.QueryKWH_CO2_COST_EfficiencyByTimeFrame(new List<DateTime> { today.AddDays(-20) }, Dial.KWH_MODE));

			// Only the days in the range that have readings come back, in ascending order.
			Assert.Equal(new[] { today.AddDays(-2), today.AddDays(-1), today },
				tag.GetAvailableDatesWithinOneMonth(today.AddDays(-15), today.AddDays(15)));
		}

		[Fact]
		public void TagSignificantPointsAndAverageWattageOfADay()
		{
			Appliance(908, "Oven", 125);
			Reading(908, today.AddDays(-2), 250, "on");
			Reading(908, today.AddDays(-2).AddHours(12), 62.5f, "standby");
			Reading(908, today.AddDays(-1), 250, "on");
			Reading(908, today.AddDays(-1).AddHours(6), 250, "on");
			Reading(908, today.AddDays(-1).AddHours(12), 0, "off");
			TagDataObject tag = new TagDataObject(908);

			DataTable points = tag.QuerySigPointForWattageByTimeFrame(today.AddDays(-1)).Tables[0];
			// Yesterday's 0:00 reading of 250 W is a change from the 62.5 W before it. The 6:00
			// reading repeats it and is dropped, and 12:00 turns to 0 W.
			Assert.Equal(new[] { 250f, 0f }, points.Rows.Cast<DataRow>().Select(r => (float)r[0]));
			// Looks back from the start of yesterday: the last change is the 62.5 W from two days
			// ago.
			Assert.Equal(62.5f, tag.GetLastSigPointEarlierThanATimeStamp(today.AddDays(-1)));
			// From 6:00 two days ago: 6 h of the earlier 250 W, 12 h at 62.5 W, 6 h at 250 W.
			Assert.Equal(156.25f, tag.GetAverageWattageForOneDay(today.AddDays(-2).AddHours(6)));
			// A day with no readings gives -1.
			Assert.Equal(-1f, tag.GetAverageWattageForOneDay(today.AddDays(-10)));
		}

		[Fact]
		public void DialAndSliderBandsChooseTheModeAndTheTimeFrame()
		{
			// Up to 200, negatives included, is wattage and 201 starts kWh; 800 is still cost and
			// 801 is efficiency.
			Assert.Equal(new[] { Dial.WATTAGE_MODE, Dial.WATTAGE_MODE, Dial.KWH_MODE, Dial.CO2_MODE, Dial.COST_MODE, Dial.EFFICIENCY_MODE },
				new[] { -5, 200, 201, 600, 800, 801 }.Select(Dial.JudgeDialMode));
			// The raw slider (0 to 1000) over SCALE is the slider point: 165 is now, 166 the last
			// 30 minutes and 1000 the last month.
			Assert.Equal(new[] { TimeSpan.Zero, TimeSpan.FromMinutes(30), TimeSpan.FromDays(30) },
				new[] { 165, 166, 1000 }.Select(v => SliderInterval.WattageSliderTimeSpan[v / SliderInterval.SCALE]));
		}
	}
}
