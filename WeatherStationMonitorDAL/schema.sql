-- Tables of the weather station monitor (SQL Server). The SQL Server stand-in runs this on a new database.
CREATE TABLE T_Stations (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    InTime DATETIME,
    StationID NVARCHAR(32),
    StationName NVARCHAR(64),
    ModemID NVARCHAR(32),
    StationType NVARCHAR(32),
    Longitude NVARCHAR(32),
    Latitude NVARCHAR(32),
    timeInterval NVARCHAR(32),
    Altitude NVARCHAR(32),
    MechPosition NVARCHAR(32),
    RemoteEndPoint NVARCHAR(64),
    DTUSign NVARCHAR(32),
    RescueName NVARCHAR(32),
    RescueIPhone NVARCHAR(32),
    DtuSIM NVARCHAR(128),
    NportIPPort NVARCHAR(32)
);

CREATE TABLE Stations1 (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    InTime DATETIME,
    StationID NVARCHAR(32),
    StationName NVARCHAR(64),
    ModemID NVARCHAR(32),
    StationType NVARCHAR(32),
    Longitude NVARCHAR(32),
    Latitude NVARCHAR(32),
    timeInterval NVARCHAR(32),
    Altitude NVARCHAR(32),
    MechPosition NVARCHAR(32),
    RemoteEndPoint NVARCHAR(64),
    DTUSign NVARCHAR(32),
    RescueName NVARCHAR(32),
    RescueIPhone NVARCHAR(32),
    DtuSIM NVARCHAR(128),
    NportIPPort NVARCHAR(32),
    DTUSignIP NVARCHAR(64)
);

CREATE TABLE T_LiveData (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    StationId NVARCHAR(32),
    InTime DATETIME,
    DataTime DATETIME,
    WindDirection2 FLOAT,
    WindSpeed2 FLOAT,
    WindDirection10 FLOAT,
    WindSpeed10 FLOAT,
    WindSpeedMaxDirection FLOAT,
    WindSpeedMax FLOAT,
    WindSpeedMaxTime DATETIME,
    WindDirection FLOAT,
    WindSpeed FLOAT,
    WindSpeedExtreDirection FLOAT,
    WindSpeedExtre FLOAT,
    WindSpeedExtreTime DATETIME,
    MinuteRainRAT FLOAT,
    HourRainRAT FLOAT,
    AirTemperature FLOAT,
    AirTemperatureMax FLOAT,
    AirTemperatureMaxTime DATETIME,
    AirTemperatureMin FLOAT,
    AirTemperatureMinTime DATETIME,
    Humidity FLOAT,
    HumidityMin FLOAT,
    HumidityMinTime DATETIME,
    VaporPressure FLOAT,
    TemperatureDewPoint FLOAT,
    AirPressure FLOAT,
    AirPressureMax FLOAT,
    AirPressureMaxTime DATETIME,
    AirPressureMin FLOAT,
    AirPressureMinTime DATETIME,
    RemoteEndPoint NVARCHAR(64),
    Voltage FLOAT,
    InstantStatus NVARCHAR(32),
    StationName NVARCHAR(64),
    MechPosition NVARCHAR(32)
);

CREATE TABLE T_HisData (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    StationId NVARCHAR(32),
    InTime DATETIME,
    DataTime DATETIME,
    WindDirection2 FLOAT,
    WindSpeed2 FLOAT,
    WindDirection10 FLOAT,
    WindSpeed10 FLOAT,
    WindSpeedMaxDirection FLOAT,
    WindSpeedMax FLOAT,
    WindSpeedMaxTime DATETIME,
    WindDirection FLOAT,
    WindSpeed FLOAT,
    WindSpeedExtreDirection FLOAT,
    WindSpeedExtre FLOAT,
    WindSpeedExtreTime DATETIME,
    MinuteRainRAT FLOAT,
    HourRainRAT FLOAT,
    AirTemperature FLOAT,
    AirTemperatureMax FLOAT,
    AirTemperatureMaxTime DATETIME,
    AirTemperatureMin FLOAT,
    AirTemperatureMinTime DATETIME,
    Humidity FLOAT,
    HumidityMin FLOAT,
    HumidityMinTime DATETIME,
    VaporPressure FLOAT,
    TemperatureDewPoint FLOAT,
    AirPressure FLOAT,
    AirPressureMax FLOAT,
    AirPressureMaxTime DATETIME,
    AirPressureMin FLOAT,
    AirPressureMinTime DATETIME,
    RemoteEndPoint NVARCHAR(64),
    Voltage FLOAT,
    InstantStatus NVARCHAR(32)
);

CREATE TABLE newestData_winds1 (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    StationId NVARCHAR(32),
    InTime DATETIME,
    DataTime DATETIME,
    WindDirection2 FLOAT,
    WindSpeed2 FLOAT,
    WindDirection10 FLOAT,
    WindSpeed10 FLOAT,
    WindSpeedMaxDirection FLOAT,
    WindSpeedMax FLOAT,
    WindSpeedMaxTime DATETIME,
    WindDirection FLOAT,
    WindSpeed FLOAT,
    WindSpeedExtreDirection FLOAT,
    WindSpeedExtre FLOAT,
    WindSpeedExtreTime DATETIME,
    MinuteRainRAT FLOAT,
    HourRainRAT FLOAT,
    AirTemperature FLOAT,
    AirTemperatureMax FLOAT,
    AirTemperatureMaxTime DATETIME,
    AirTemperatureMin FLOAT,
    AirTemperatureMinTime DATETIME,
    Humidity FLOAT,
    HumidityMin FLOAT,
    HumidityMinTime DATETIME,
    VaporPressure FLOAT,
    TemperatureDewPoint FLOAT,
    AirPressure FLOAT,
    AirPressureMax FLOAT,
    AirPressureMaxTime DATETIME,
    AirPressureMin FLOAT,
    AirPressureMinTime DATETIME,
    RemoteEndPoint NVARCHAR(64),
    Voltage FLOAT,
    InstantStatus NVARCHAR(32)
);

CREATE TABLE T_Command (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    CommandName NVARCHAR(64),
    CommandLine NVARCHAR(512),
    Comment NVARCHAR(512)
);

CREATE TABLE T_SYSTEMPARAMETER (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    SYSPARAMNAME NVARCHAR(64),
    SYSPARAMTYPE NVARCHAR(64),
    SYSPARAMVALUE NVARCHAR(512),
    comment NVARCHAR(512)
);

CREATE TABLE T_smsWarningUser (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    smsUserName NVARCHAR(64),
    smsUserIPhone NVARCHAR(32),
    smsUserGroup NVARCHAR(128),
    smsPerLock NVARCHAR(8),
    smstemLock NVARCHAR(8)
);

CREATE TABLE T_UserInfo (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    UserName NVARCHAR(64),
    UserPass NVARCHAR(64),
    RegTime DATETIME,
    Email NVARCHAR(128)
);

CREATE TABLE mon_status0 (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    StationID NVARCHAR(32),
    QuoteRate NVARCHAR(32),
    InstantRate NVARCHAR(32),
    DataTime DATETIME,
    RemoteEndPoint NVARCHAR(64),
    Voltage NVARCHAR(32)
);
