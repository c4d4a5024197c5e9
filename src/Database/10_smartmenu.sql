-- 合理化建议（论坛帖子及回复）
CREATE TABLE foruminfo (
	for_id serial PRIMARY KEY,
	for_title varchar(200),
	for_content text,
	for_category varchar(20),
	for_userid int,
	for_date timestamp
);

CREATE TABLE forumreturn (
	ret_id serial PRIMARY KEY,
	for_id int,
	ret_userid int,
	ret_content text,
	ret_date timestamp
);

INSERT INTO catalog (tabid, indexid, name, description, url) VALUES
	(11, 1, '办事指南', '办事指南', 'SmartMenu/BusinessGuider.aspx'),
	(11, 2, '合理化建议', '合理化建议', 'SmartMenu/CreateSuggest.aspx'),
	(11, 3, '下载中心', '下载中心', 'SmartMenu/ShowDownload.aspx'),
	(11, 4, '上传文件', '上传文件', 'SmartMenu/DownloadCenter.aspx'),
	(12, 1, '法律法规', '法律法规', 'LawConsultation/LawListMg.aspx'),
	(12, 2, '添加法规', '添加法规', 'LawConsultation/LawBaseInfo.aspx'),
	(12, 3, '法律类型', '法律类型', 'LawConsultation/LawCategoryMg.aspx');

INSERT INTO catalog (tabid, indexid, name, description, url) VALUES
	(13, 1, '目录管理', '目录管理', 'sysSecurity/RegCatalog.aspx'),
	(13, 2, '模块管理', '模块管理', 'sysSecurity/Moduleadmin.aspx'),
	(13, 3, '登录日志', '登录日志', 'sysSecurity/UserLog.aspx'),
	(13, 4, '修改密码', '修改密码', 'sysSecurity/ChangePassword.aspx'),
	(13, 5, '通讯录', '通讯录', 'Helper/Addresslist.aspx');
