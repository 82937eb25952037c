-- The Energy Viewer's tables and views (MariaDB): mysql energyviewer < schema.sql
-- Rerunning it keeps the rows and replaces the views.

-- One row per appliance, found by the AR marker on it; the only table the viewer writes.
CREATE TABLE IF NOT EXISTS applianceartable (
	applianceid INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ARTagID INT NOT NULL UNIQUE,
	applianceName VARCHAR(100) NOT NULL,
	location VARCHAR(100) NOT NULL DEFAULT '',
	powerstates VARCHAR(100) NOT NULL DEFAULT '',
	description VARCHAR(255) NOT NULL DEFAULT '',
	averageWattageWhenOn FLOAT NOT NULL
);

-- The meter's readings: each holds from its timestamp until the appliance's next reading.
-- powerstate is 'on' while the appliance does its work; energy used in any other state counts
-- as not efficient.
CREATE TABLE IF NOT EXISTS wattagereading (
	applianceid INT NOT NULL,
	timestamp DATETIME NOT NULL,
	wattage FLOAT NOT NULL,
	powerstate VARCHAR(20) NOT NULL,
	PRIMARY KEY (applianceid, timestamp),
	FOREIGN KEY (applianceid) REFERENCES applianceartable (applianceid) ON DELETE CASCADE
);

-- The readings in time order, numbered per appliance (datetimeid - 1 is the appliance's previous
-- reading); the latest one is still running and lasts -1 seconds.
CREATE OR REPLACE VIEW applianceview AS
	SELECT applianceid, wattage, powerstate,
		COALESCE(TIMESTAMPDIFF(SECOND, timestamp, LEAD(timestamp) OVER w), -1) AS wattagedurationinseconds,
		timestamp, ROW_NUMBER() OVER w AS datetimeid
	FROM wattagereading
	WINDOW w AS (PARTITION BY applianceid ORDER BY timestamp)
	ORDER BY applianceid, timestamp;

-- The latest reading of each appliance.
CREATE OR REPLACE VIEW currentwattageview AS
	SELECT v.wattage, v.powerstate, a.applianceid, a.ARTagID
	FROM applianceartable a JOIN applianceview v ON v.applianceid = a.applianceid
	WHERE v.wattagedurationinseconds = -1;

-- The readings where the wattage changed, the first one included.
CREATE OR REPLACE VIEW sigpointdatetimeview AS
	SELECT applianceid, datetimeid, timestamp, wattage
	FROM (SELECT applianceid, datetimeid, timestamp, wattage,
			LAG(wattage) OVER (PARTITION BY applianceid ORDER BY timestamp) AS previous
		FROM applianceview) r
	WHERE previous IS NULL OR previous <> wattage
	ORDER BY applianceid, timestamp;

-- kWh per appliance and day, each reading counted on the day it starts (the running one up to
-- now); CO2 at 0.5 kg and cost at 0.2 dollars per kWh, the site's rates: change them here.
CREATE OR REPLACE VIEW dailysummaryview AS
	SELECT applianceid, date, SUM(kwh) AS totalkwh, SUM(kwh) * 0.5 AS totalco2,
		SUM(kwh) * 0.2 AS totalcost, SUM(IF(powerstate = 'on', 0, kwh)) AS totalkwh_not_eff
	FROM (SELECT applianceid, CAST(timestamp AS DATE) AS date, powerstate,
			wattage * IF(wattagedurationinseconds = -1, TIMESTAMPDIFF(SECOND, timestamp, NOW()),
				wattagedurationinseconds) / 3600000 AS kwh
		FROM applianceview) r
	GROUP BY applianceid, date
	ORDER BY applianceid, date;

-- The days with readings.
CREATE OR REPLACE VIEW kwhdaysummaryview AS
	SELECT applianceid, date FROM dailysummaryview;
