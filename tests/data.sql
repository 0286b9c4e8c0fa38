INSERT INTO codDepartName VALUES ('U01', '會計室'), ('U02', '人事室');
INSERT INTO codAccKindName VALUES ('1', '普通基金'), ('2', '特別基金');
INSERT INTO codBgtOrigin VALUES ('A', '本年度預算');
INSERT INTO codBizName VALUES (115, 'B01', '業務一'), (114, 'B09', '舊業務');
INSERT INTO codPlanCode VALUES (115, 'P01', '計畫一', NULL), (114, 'P09', '舊計畫', NULL);
INSERT INTO codOutlayCode VALUES (115, 'O01', '用途一'), (115, 'O02', '用途二');
INSERT INTO codDepPlanOutlay VALUES ('U01', 115, 'P01', 'O01'), ('U02', 115, 'P01', 'O02');
-- family A001 (A002 by top number, A003 by source number), B001 of another family, A001 of another year,
-- and cases that the list leaves out by kind or form name; N01..N10 fill a second page
INSERT INTO actMain (acmYear, acmNo, acmWordNum, acmTopWordNum, acmSourWordNum, acmEmpNo, acmMoney, acmKidNum, acmFormName, acmMemo) VALUES
  (115, 1, 'A001', NULL, NULL, 1, 1500, NULL, NULL, 'memo'), (115, 2, 'A002', 'A001', NULL, 2, 1500, NULL, NULL, 'memo'),
  (115, 3, 'A003', NULL, 'A001', 1, 12345678901234.56, NULL, NULL, 'memo'), (115, 4, 'B001', NULL, NULL, 1, 1500, 'TCase', NULL, 'memo'),
  (115, 5, 'C001', NULL, NULL, 1, 1500, 'TOther', NULL, 'memo'), (115, 6, 'C002', NULL, NULL, 1, 1500, 'Other', NULL, 'memo'),
  (115, 7, 'C003', NULL, NULL, 1, 1500, NULL, 'Form', 'memo'), (114, 1, 'A001', NULL, NULL, 1, 1500, NULL, NULL, 'memo');
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 10)
INSERT INTO actMain (acmYear, acmNo, acmWordNum, acmEmpNo, acmMoney) SELECT 115, 100 + i, printf('N%02d', i), 1, 100 FROM n;
INSERT INTO actVisa (acmYear, acmNo, acvNo, acvAccKind, acvBgtDepCode, acvMemo)
  SELECT acmYear, acmNo, 1, CASE acmWordNum WHEN 'A002' THEN '2' ELSE '1' END, 'U01', 'Line' || acmWordNum || '-' || acmYear FROM actMain;
