CREATE TABLE actMain (acmYear smallint NOT NULL, acmNo int NOT NULL, acmWordNum varchar(20), acmTopWordNum varchar(20), acmSourWordNum varchar(20),
  acmBgtUnitNo varchar(10), acmMarkUnitNo varchar(10), acmWorkUnitNo varchar(10), acmMonth smallint, acmMemo nvarchar(200), acmWorkUserNo varchar(20),
  acmEmpNo int, acmMoney money, acmKidNum varchar(10), acmFormName nvarchar(50), PRIMARY KEY (acmYear, acmNo));
CREATE TABLE actVisa (acmYear smallint NOT NULL, acmNo int NOT NULL, acvNo int NOT NULL, acvBgtYear smallint, acvBgtMonth smallint, acvPlanCode varchar(20),
  acvOutlayYear smallint, acvOutlayCode varchar(20), acvBgtSourceCode varchar(10), acvAccKind varchar(10), acvBizCode varchar(20), acvPrePayFlag varchar(1),
  acvMoney money, acvMemo nvarchar(200), acmNoPrv int, inspect varchar(10), acvPassAdjustMoney money, acvNextYearFlag varchar(1), acvBgtKindSet varchar(10),
  acvBgtDepCode varchar(10), acvPlanCateCode varchar(10), acvCostKind varchar(10), PRIMARY KEY (acmYear, acmNo, acvNo));
CREATE TABLE codAccKindName (accKind varchar(10) PRIMARY KEY, accKindName nvarchar(50));
CREATE TABLE codBgtOrigin (orgCode varchar(10) PRIMARY KEY, orgName nvarchar(50));
CREATE TABLE codDepartName (dptCode varchar(10) PRIMARY KEY, dptName nvarchar(50));
CREATE TABLE codPlanCode (codCodeVer smallint NOT NULL, plnPlanCode varchar(20) NOT NULL, plnPlanName nvarchar(100), plnAliasNo varchar(20), PRIMARY KEY (codCodeVer, plnPlanCode));
CREATE TABLE codOutlayCode (codCodeVer smallint NOT NULL, oulOutlayCode varchar(20) NOT NULL, oulOutlayName nvarchar(100), PRIMARY KEY (codCodeVer, oulOutlayCode));
CREATE TABLE codBizName (codCodeVer smallint NOT NULL, BizCode varchar(20) NOT NULL, bizName nvarchar(100), PRIMARY KEY (codCodeVer, BizCode));
CREATE TABLE codDepPlanOutlay (dptCode varchar(10) NOT NULL, codCodeVer smallint NOT NULL, plnPlanCode varchar(20) NOT NULL, oulOutlayCode varchar(20) NOT NULL,
  PRIMARY KEY (dptCode, codCodeVer, plnPlanCode, oulOutlayCode));
CREATE TABLE codPlanCategory (plnCateCode varchar(10) PRIMARY KEY, plnCateName nvarchar(50));
CREATE TABLE codCostKind (cskCode varchar(10) PRIMARY KEY, cskName nvarchar(50));
CREATE TABLE codLocalAuditName (laCode varchar(10) PRIMARY KEY, laName nvarchar(50));
