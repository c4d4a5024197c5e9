-- 信息发布 (Pub): 新闻发布, 电子公告, 工作简报, 大事记
CREATE TABLE pubinfo (
	pubid serial PRIMARY KEY,
	pubcatg varchar(50),
	pubtitle varchar(50),
	pubcontent varchar(2000),
	pubdate timestamp DEFAULT now(),
	pubclick int DEFAULT 0
);

CREATE FUNCTION sp_pubread(pubcatg text) RETURNS SETOF pubinfo AS $$
	SELECT * FROM pubinfo WHERE pubinfo.pubcatg = sp_pubread.pubcatg ORDER BY pubid DESC
$$ LANGUAGE sql;

CREATE FUNCTION sp_pubreadrs(pubid int) RETURNS SETOF pubinfo AS $$
	SELECT * FROM pubinfo WHERE pubinfo.pubid = sp_pubreadrs.pubid
$$ LANGUAGE sql;

CREATE FUNCTION sp_pubupdateclick(pubid int) RETURNS void AS $$
	UPDATE pubinfo SET pubclick = pubclick + 1 WHERE pubinfo.pubid = sp_pubupdateclick.pubid
$$ LANGUAGE sql;

CREATE FUNCTION sp_pubinsert(pubcatg text, pubtitle text, pubcontent text) RETURNS void AS $$
	INSERT INTO pubinfo (pubcatg, pubtitle, pubcontent) VALUES (pubcatg, pubtitle, pubcontent)
$$ LANGUAGE sql;

CREATE FUNCTION sp_pubupdate(pubid int, pubtitle text, pubcontent text) RETURNS void AS $$
	UPDATE pubinfo SET pubtitle = sp_pubupdate.pubtitle, pubcontent = sp_pubupdate.pubcontent
	WHERE pubinfo.pubid = sp_pubupdate.pubid
$$ LANGUAGE sql;

CREATE FUNCTION sp_pubdelete(pubid int) RETURNS void AS $$
	DELETE FROM pubinfo WHERE pubinfo.pubid = sp_pubdelete.pubid
$$ LANGUAGE sql;
