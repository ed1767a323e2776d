-- 数据库：表 Student、Course，存储过程 CalcateTheAvg 与示例数据（PostgreSQL；再次执行即重置）
DROP SCHEMA IF EXISTS dbo CASCADE;
CREATE SCHEMA dbo;
CREATE TABLE dbo."Student" ("Sno" char(20) PRIMARY KEY, "Name" varchar(50), "BeginStudt" timestamp, "Age" int, "Road" numeric(18,4));
CREATE TABLE dbo."Course" ("Cno" char(20) PRIMARY KEY, "Name" varchar(50), "Money" numeric(19,4), "Time" timestamp);
-- endTime 返回 Road 大于 beginTime 的学生的平均 Road
CREATE PROCEDURE dbo."CalcateTheAvg"(beginTime numeric, INOUT endTime numeric) LANGUAGE sql
AS $$ SELECT avg("Road") FROM dbo."Student" WHERE "Road" > beginTime $$;
INSERT INTO dbo."Student" VALUES
('1001', '张三', '2015-09-01', 21, 999.0000),
('1002', '李四', '2015-09-01', 19, 1000.1110),
('1003', '王五', '2016-09-01', 23, 45.0014),
('1004', '赵六', '2016-09-01', 18, 30.5000),
('1005', '孙七', '2017-09-01', 22, 12.2500),
('1006', '周八', '2017-09-01', 20, NULL);
INSERT INTO dbo."Course" VALUES
('101', '数学', 120, '2017-03-01'), ('102', '物理', 110, '2017-03-02'), ('103', '化学', 100, '2017-03-03'),
('104', '生物', 90, '2017-03-04'), ('105', '历史', 80, '2017-03-05'), ('106', '地理', 80, '2017-03-06'),
('107', '政治', 70, '2017-03-07'), ('108', '音乐', 60, '2017-03-08'), ('109', '美术', 60, '2017-03-09');
