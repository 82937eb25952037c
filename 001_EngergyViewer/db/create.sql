-- The Energy Viewer's database and user, as Properties/Settings.settings names them.
-- Run as the server's administrator: mysql < create.sql
CREATE DATABASE IF NOT EXISTS energyviewer;
CREATE USER IF NOT EXISTS 'energyviewer'@'localhost' IDENTIFIED BY 'energyviewer';
GRANT ALL PRIVILEGES ON energyviewer.* TO 'energyviewer'@'localhost';
