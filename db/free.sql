-- Schema of the online school's database (T-SQL).
CREATE TABLE admin (
	yonghuming nvarchar(20) NOT NULL PRIMARY KEY,
	yonghumima nvarchar(20) NOT NULL,
	quanxian nvarchar(1) NOT NULL DEFAULT '0'
)
GO
INSERT INTO admin (yonghuming, yonghumima, quanxian) VALUES ('admin', 'admin', '0')
GO
CREATE TABLE class_zhuanjia (
	xingming nvarchar(50) NOT NULL PRIMARY KEY,
	xingbie nvarchar(2),
	zhicheng nvarchar(20),
	xueli nvarchar(20),
	jianli nvarchar(max),
	email nvarchar(100)
)
GO
CREATE TABLE class_jiaocheng (
	id int IDENTITY(1,1) PRIMARY KEY,
	shuming nvarchar(100) NOT NULL,
	zhuanjia_xingming nvarchar(50),
	shichang nvarchar(50),
	xuefei float,
	jieshao nvarchar(max)
)
GO
CREATE TABLE class_wenti (
	jiaocheng_id int NOT NULL,
	id int NOT NULL,
	neirong nvarchar(max),
	PRIMARY KEY (jiaocheng_id, id)
)
GO
CREATE TABLE class_zhijie (
	xuhao_id int IDENTITY(1,1) PRIMARY KEY,
	shuming_id int NOT NULL,
	wenti_id int NOT NULL,
	neirong nvarchar(max),
	tupian nvarchar(255) DEFAULT '1'
)
GO
CREATE TABLE class_student_information (
	stu_name nvarchar(50) NOT NULL PRIMARY KEY,
	stu_password nvarchar(50),
	stu_email nvarchar(100),
	stu_city nvarchar(50),
	stu_sex nvarchar(2),
	stu_phone nvarchar(50),
	stu_qq nvarchar(50),
	stu_address nvarchar(200),
	stu_birthday datetime,
	stu_idcard nvarchar(50)
)
GO
CREATE TABLE class_student_buybook (
	stu_name nvarchar(50) NOT NULL,
	book_id int NOT NULL,
	sign nchar(1) NOT NULL DEFAULT '0',
	PRIMARY KEY (stu_name, book_id)
)
GO
