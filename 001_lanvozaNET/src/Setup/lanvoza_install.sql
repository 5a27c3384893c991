CREATE TABLE [dbo].[lanvoza_admin] (
	[goodsnum] [int] NULL ,
	[regread] [ntext] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_admin_adio] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[money] [money] NULL ,
	[money2] [money] NULL ,
	[adio1] [float] NULL ,
	[adio2] [float] NULL ,
	[defaultadio] [float] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_adminlog] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[userid] [nvarchar] (50) NULL ,
	[logintime] [datetime] NULL DEFAULT (getdate()) ,
	[ip] [nvarchar] (50) NULL ,
	[cause] [nvarchar] (200) NULL ,
	[isok] [bit] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_adminuser] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[userid] [nvarchar] (50) NULL ,
	[pass] [nvarchar] (50) NULL ,
	[authorityid] [int] NULL DEFAULT (0) ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_adsxml] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[imageurl] [nvarchar] (255) NULL ,
	[selectads] [int] NULL DEFAULT (0) ,
	[impressions] [int] NULL DEFAULT (0) ,
	[navigateurl] [nvarchar] (255) NULL ,
	[alternatetext] [nvarchar] (255) NULL ,
	[xmlfile] [nvarchar] (100) NULL ,
	[imagewidth] [int] NULL DEFAULT (-1) ,
	[imagehigh] [int] NULL DEFAULT (-1) ,
	[caption] [nvarchar] (255) NULL ,
	[clicknum] [int] NULL DEFAULT (0) ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_adsxmlxx] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[adsid] [int] NULL ,
	[sessionid] [nvarchar] (50) NULL ,
	[classid] [int] NULL ,
	[classtype] [nvarchar] (20) NULL ,
	[datetime] [datetime] NULL DEFAULT (getdate()) ,
	[thistemp] [bit] NULL DEFAULT (0) ,
	[baohanxiaji] [bit] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_advance] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[userid] [int] NULL ,
	[advance] [money] NULL DEFAULT (0) ,
	[enhash] [nvarchar] (200) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_advancexx] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[userid] [int] NULL ,
	[money] [money] NULL DEFAULT (0) ,
	[who] [nvarchar] (50) NULL ,
	[type] [bit] NULL DEFAULT (0) ,
	[text] [nvarchar] (200) NULL ,
	[datetime] [datetime] NULL DEFAULT (getdate())
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_authority] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[name] [nvarchar] (50) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_authorityxx] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[authorityid] [int] NULL ,
	[pagename] [nvarchar] (100) NULL ,
	[authority] [bit] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_backupdb] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[filename] [nvarchar] (255) NULL ,
	[filesize] [nvarchar] (50) NULL ,
	[password] [nvarchar] (50) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_card] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[goodsid] [int] NULL ,
	[cardsn] [nvarchar] (100) NULL ,
	[cardpass] [nvarchar] (100) NULL ,
	[state] [int] NULL DEFAULT (0) ,
	[istemp] [bit] NULL DEFAULT (0) ,
	[userid] [nvarchar] (50) NULL ,
	[userip] [nvarchar] (50) NULL ,
	[orderitemid] [int] NULL ,
	[datetime2] [datetime] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_card_online] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[orderitemid] [int] NULL ,
	[userid] [int] NULL ,
	[state] [int] NULL DEFAULT (0) ,
	[gamequ] [nvarchar] (100) NULL ,
	[gameuserid] [nvarchar] (100) NULL ,
	[mono] [nvarchar] (100) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_culture] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[cultureid] [nvarchar] (20) NULL ,
	[culturename] [nvarchar] (50) NULL ,
	[exchange] [float] NULL DEFAULT (1) ,
	[datetime] [datetime] NULL DEFAULT (getdate())
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_customorder] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[biaoti] [nvarchar] (100) NULL ,
	[selecttype] [bit] NULL DEFAULT (0) ,
	[thetext] [nvarchar] (1000) NULL ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_customorderxx] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[customorderid] [int] NULL ,
	[thevalue] [nvarchar] (200) NULL ,
	[themoney] [money] NULL DEFAULT (0) ,
	[isbai] [bit] NULL DEFAULT (0) ,
	[thedefault] [bit] NULL DEFAULT (0) ,
	[theimages] [nvarchar] (255) NULL ,
	[isuserinput] [bit] NULL DEFAULT (0) ,
	[userinputbiaoti] [nvarchar] (200) NULL ,
	[userinputisnull] [bit] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_delivergoods] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[areaid] [nvarchar] (1000) NULL ,
	[type] [int] NULL DEFAULT (0) ,
	[name] [nvarchar] (100) NULL ,
	[themoney] [money] NULL DEFAULT (0) ,
	[times] [nvarchar] (100) NULL ,
	[text] [ntext] NULL ,
	[datetime] [datetime] NULL DEFAULT (getdate()) ,
	[delivertype] [int] NULL DEFAULT (0) ,
	[themoney2] [money] NULL DEFAULT (0) ,
	[gongshi] [nvarchar] (500) NULL ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_diqu] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[shengfen] [nvarchar] (50) NULL ,
	[diqu] [nvarchar] (50) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_errlog] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[path] [nvarchar] (500) NULL ,
	[source] [nvarchar] (500) NULL ,
	[message] [nvarchar] (4000) NULL ,
	[stacktrace] [ntext] NULL ,
	[targetsite] [nvarchar] (500) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_file] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[fileurl] [nvarchar] (255) NULL ,
	[fileext] [nvarchar] (20) NULL ,
	[filesize] [int] NULL DEFAULT (0) ,
	[filewidth] [int] NULL DEFAULT (0) ,
	[filehigh] [int] NULL DEFAULT (0) ,
	[datetime] [datetime] NULL DEFAULT (getdate())
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_gift] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[goodsname] [nvarchar] (200) NULL ,
	[goodsimage] [nvarchar] (255) NULL ,
	[goodsbigimage] [nvarchar] (255) NULL ,
	[goodsmoney] [money] NULL DEFAULT (0) ,
	[goodstext] [ntext] NULL ,
	[goodsinc] [nvarchar] (200) NULL ,
	[goodskind] [int] NULL DEFAULT (0) ,
	[goodstime] [datetime] NULL DEFAULT (getdate()) ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_goods] (
	[goodsid] [int] IDENTITY (1, 1) NOT NULL ,
	[id] [int] NULL ,
	[goodsno] [nvarchar] (50) NULL ,
	[goodsname] [nvarchar] (200) NULL ,
	[goodstypeid] [int] NULL DEFAULT (0) ,
	[goodstype2id] [int] NULL DEFAULT (0) ,
	[goodstype3id] [int] NULL DEFAULT (0) ,
	[goodsimage] [nvarchar] (255) NULL ,
	[goodsbigimage] [nvarchar] (255) NULL ,
	[goodsinc] [nvarchar] (200) NULL ,
	[goodssupplier] [nvarchar] (200) NULL ,
	[themoney] [money] NULL ,
	[goodsmoney] [money] NULL ,
	[goodsmoney2] [money] NULL ,
	[goodsmoneyvip] [money] NULL ,
	[agentonemoney] [money] NULL ,
	[agenttwomoney] [money] NULL ,
	[agentthreemoney] [money] NULL ,
	[goodsadio] [float] NULL ,
	[goodstext] [ntext] NULL ,
	[goodstext2] [nvarchar] (4000) NULL ,
	[visible] [bit] NULL DEFAULT (1) ,
	[goodstime] [datetime] NULL DEFAULT (getdate()) ,
	[goodstop] [bit] NULL DEFAULT (0) ,
	[goodstexttype] [int] NULL DEFAULT (0) ,
	[stocknum] [int] NULL DEFAULT (-1) ,
	[heft] [int] NULL DEFAULT (0) ,
	[goodskind] [int] NULL DEFAULT (0) ,
	[goodsnum] [int] NULL DEFAULT (0) ,
	[goodsviewnum] [int] NULL DEFAULT (0) ,
	[goodsyouhuiid] [int] NULL ,
	[goodsyouhuiadio] [float] NULL DEFAULT (-1) ,
	[goodsyouhuitime] [datetime] NULL ,
	[goodsyouhuitime2] [datetime] NULL ,
	[stoneid] [int] NULL DEFAULT (0) ,
	[vote] [int] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_goodsexpselect] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[classtypeid] [int] NULL ,
	[classtype] [int] NULL DEFAULT (0) ,
	[goodsid] [int] NULL ,
	[goodstableid] [int] NULL ,
	[goodstableselectid] [int] NULL DEFAULT (-1) ,
	[thevalue] [nvarchar] (500) NULL ,
	[money] [money] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_goodsmoreimages] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[goodsid] [int] NULL ,
	[url] [int] NULL ,
	[show] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_goodstable] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[fieldname] [nvarchar] (100) NULL ,
	[fieldtype] [nvarchar] (20) NULL ,
	[fieldtypechina] [nvarchar] (20) NULL ,
	[fieldsize] [int] NULL DEFAULT (0) ,
	[fieldnamechina] [nvarchar] (100) NULL ,
	[goodstypeid] [int] NULL ,
	[fieldtext] [nvarchar] (1000) NULL ,
	[datetime] [datetime] NULL DEFAULT (getdate()) ,
	[type] [smallint] NULL DEFAULT (0) ,
	[issearch] [bit] NULL DEFAULT (0) ,
	[isuserselect] [bit] NULL DEFAULT (0) ,
	[sort] [int] NULL DEFAULT (0) ,
	[thedefault] [nvarchar] (255) NULL ,
	[isnull] [bit] NULL DEFAULT (0) ,
	[classtype] [int] NULL DEFAULT (0) ,
	[exp] [nvarchar] (50) NULL ,
	[visible] [bit] NULL DEFAULT (1) ,
	[showthevalue] [bit] NULL DEFAULT (1) ,
	[leftclassnum] [int] NULL DEFAULT (0) ,
	[goodstypetemp] [nvarchar] (10) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_goodstableselect] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[goodstableid] [int] NULL ,
	[thevalue] [nvarchar] (200) NULL ,
	[thedefault] [bit] NULL DEFAULT (0) ,
	[showthevalue] [bit] NULL DEFAULT (1) ,
	[istemp] [bit] NULL DEFAULT (0) ,
	[sessionid] [nvarchar] (50) NULL ,
	[defaultmoney] [money] NULL DEFAULT (0) ,
	[visible] [bit] NULL DEFAULT (1) ,
	[leftclassvisible] [bit] NULL DEFAULT (1) ,
	[leftclass2visible] [bit] NULL DEFAULT (1) ,
	[leftclassindexvisible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_gwc] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[sessionid] [nvarchar] (50) NULL ,
	[goodsid] [int] NULL ,
	[goodsname] [nvarchar] (200) NULL ,
	[goodsmoney] [money] NULL DEFAULT (0) ,
	[goodsmoney2] [money] NULL DEFAULT (0) ,
	[goodsnum] [int] NULL DEFAULT (1) ,
	[totalmoney] [money] NULL DEFAULT (0) ,
	[addtime] [datetime] NULL DEFAULT (getdate()) ,
	[gwctype] [int] NULL DEFAULT (0) ,
	[islipin] [bit] NULL DEFAULT (0) ,
	[thetext] [nvarchar] (2000) NULL ,
	[gwcyouhuiid] [int] NULL ,
	[point] [int] NULL DEFAULT (0) ,
	[stoneid] [int] NULL DEFAULT (0) ,
	[enhash] [varchar] (100) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_gwc_userselect] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[gwcid] [int] NULL ,
	[goodstableid] [int] NULL ,
	[goodsexpselectid] [int] NULL DEFAULT (0) ,
	[fieldname] [nvarchar] (100) NULL ,
	[thevalue] [nvarchar] (500) NULL ,
	[money] [money] NULL DEFAULT (0) ,
	[sessionid] [nvarchar] (50) NULL ,
	[istemp] [bit] NULL DEFAULT (0) ,
	[showthevalue] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_gwcyouhui] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[sessionid] [nvarchar] (50) NULL ,
	[youhuiname] [nvarchar] (200) NULL ,
	[youhuiid] [int] NULL ,
	[youhuizengsongtype] [float] NULL DEFAULT (0) ,
	[youhuitype] [int] NULL DEFAULT (0) ,
	[youhuitemp] [bit] NULL DEFAULT (0) ,
	[isgoods] [nvarchar] (1000) NULL ,
	[temptext] [nvarchar] (2000) NULL ,
	[visible] [bit] NULL DEFAULT (1) ,
	[isaddgwc] [bit] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_help] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[helpclass] [nvarchar] (100) NULL ,
	[datetime] [datetime] NULL DEFAULT (getdate()) ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_helpxx] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[helpclassid] [int] NULL ,
	[helpbiaoti] [nvarchar] (200) NULL ,
	[helptext] [ntext] NULL ,
	[datetime] [datetime] NULL DEFAULT (getdate()) ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_links] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[linkstitle] [nvarchar] (200) NULL ,
	[linksuri] [nvarchar] (255) NULL ,
	[linkspresent] [nvarchar] (255) NULL ,
	[linkstype] [int] NULL DEFAULT (0) ,
	[linkswidth] [int] NULL DEFAULT (0) ,
	[linkshigh] [int] NULL DEFAULT (0) ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_order] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[orderid] [int] NULL ,
	[userid] [nvarchar] (50) NULL ,
	[type] [int] NULL DEFAULT (0) ,
	[state] [float] NULL DEFAULT (0) ,
	[countmoney] [money] NULL DEFAULT (0) ,
	[goodscountmoney] [money] NULL DEFAULT (0) ,
	[customordermoney] [money] NULL DEFAULT (0) ,
	[paymentmodemoney] [money] NULL DEFAULT (0) ,
	[delivergoodsmoney] [money] NULL DEFAULT (0) ,
	[culturecountmoney] [money] NULL DEFAULT (0) ,
	[cultureid] [nvarchar] (20) NULL DEFAULT ('0') ,
	[nowmoney] [money] NULL DEFAULT (0) ,
	[nowpaymentmode] [int] NULL DEFAULT (0) ,
	[paymentarea] [int] NULL DEFAULT (0) ,
	[paymentmode] [int] NULL DEFAULT (0) ,
	[delivergoods] [int] NULL DEFAULT (0) ,
	[fukuan] [int] NULL DEFAULT (0) ,
	[consignee] [int] NULL DEFAULT (0) ,
	[datetime] [datetime] NULL DEFAULT (getdate()) ,
	[senddatetime] [nvarchar] (50) NULL ,
	[thetext] [nvarchar] (2000) NULL ,
	[biaoti] [nvarchar] (200) NULL ,
	[message] [nvarchar] (4000) NULL ,
	[isnew] [bit] NULL DEFAULT (1) ,
	[isreader] [bit] NULL DEFAULT (0) ,
	[inowfukuan] [bit] NULL DEFAULT (0) ,
	[agentone] [int] NULL DEFAULT (0) ,
	[agenttwo] [int] NULL DEFAULT (0) ,
	[agentthree] [int] NULL DEFAULT (0) ,
	[stoneid] [int] NULL DEFAULT (0) ,
	[stonemoney] [money] NULL DEFAULT (0) ,
	[enhash] [varchar] (100) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_orderext] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[orderid] [int] NULL ,
	[customorderid] [int] NULL ,
	[customorderxxid] [int] NULL ,
	[biaoti] [nvarchar] (200) NULL ,
	[thevalue] [nvarchar] (200) NULL ,
	[themoney] [money] NULL DEFAULT (0) ,
	[userinputbiaoti] [nvarchar] (200) NULL ,
	[userinputvalue] [nvarchar] (1000) NULL ,
	[isuserinput] [bit] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_orderitem] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[orderid] [int] NULL ,
	[userid] [nvarchar] (50) NULL ,
	[goodsid] [int] NULL ,
	[goodsname] [nvarchar] (200) NULL ,
	[goodsmoney] [money] NULL DEFAULT (0) ,
	[goodsmoney2] [money] NULL DEFAULT (0) ,
	[goodsnum] [int] NULL DEFAULT (1) ,
	[totalmoney] [money] NULL DEFAULT (0) ,
	[themoney] [money] NULL DEFAULT (0) ,
	[agentonemoney] [money] NULL DEFAULT (0) ,
	[agenttwomoney] [money] NULL DEFAULT (0) ,
	[agentthreemoney] [money] NULL DEFAULT (0) ,
	[point] [int] NULL DEFAULT (0) ,
	[islipin] [bit] NULL DEFAULT (0) ,
	[issend] [bit] NULL DEFAULT (0) ,
	[issend2] [bit] NULL ,
	[gwctype] [int] NULL DEFAULT (0) ,
	[gwcyouhuiid] [int] NULL ,
	[youhuiname] [nvarchar] (200) NULL ,
	[thetext] [nvarchar] (2000) NULL ,
	[addtime] [datetime] NULL DEFAULT (getdate())
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_orderxx] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[orderid] [int] NULL ,
	[goodsid] [int] NULL ,
	[goodsname] [nvarchar] (200) NULL ,
	[goodsmoney2] [money] NULL ,
	[goodsnum] [int] NULL ,
	[totalmoney] [money] NULL ,
	[adio] [float] NULL ,
	[stonemoney] [money] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_paymentarea] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[area] [nvarchar] (100) NULL ,
	[datetime] [datetime] NULL DEFAULT (getdate()) ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_paymentmode] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[name] [nvarchar] (100) NULL ,
	[type] [int] NULL DEFAULT (0) ,
	[areaid] [nvarchar] (1000) NULL ,
	[paytype] [nvarchar] (100) NULL DEFAULT (',0,1,') ,
	[images] [nvarchar] (255) NULL ,
	[text] [ntext] NULL ,
	[datetime] [datetime] NULL DEFAULT (getdate()) ,
	[payee] [nvarchar] (100) NULL ,
	[card] [nvarchar] (100) NULL ,
	[cardname] [nvarchar] (100) NULL ,
	[dizhi] [nvarchar] (255) NULL ,
	[youbian] [nvarchar] (20) NULL ,
	[gatewayuri] [nvarchar] (255) NULL ,
	[returnuri] [nvarchar] (255) NULL ,
	[paymoney] [money] NULL DEFAULT (0) ,
	[isbai] [bit] NULL DEFAULT (0) ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_paymentmodexx] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[modeid] [int] NULL ,
	[sessionid] [nvarchar] (50) NULL ,
	[istemp] [bit] NULL DEFAULT (1) ,
	[type] [int] NULL DEFAULT (0) ,
	[thekey] [nvarchar] (100) NULL ,
	[thevalue] [nvarchar] (500) NULL ,
	[ordernum] [int] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_pointxx] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[userid] [nvarchar] (50) NULL ,
	[point] [int] NULL DEFAULT (0) ,
	[who] [nvarchar] (50) NULL ,
	[type] [bit] NULL DEFAULT (0) ,
	[datetime] [datetime] NULL DEFAULT (getdate())
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_question] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[userid] [nvarchar] (50) NULL ,
	[question] [nvarchar] (4000) NULL ,
	[answer] [nvarchar] (4000) NULL ,
	[goodsid] [int] NULL DEFAULT (0) ,
	[type] [int] NULL DEFAULT (0) ,
	[isanswer] [bit] NULL DEFAULT (0) ,
	[isnewquestion] [bit] NULL DEFAULT (0) ,
	[isembody] [bit] NULL DEFAULT (0) ,
	[auditing] [bit] NULL DEFAULT (0) ,
	[vote] [int] NULL DEFAULT (0) ,
	[datetime] [datetime] NULL DEFAULT (getdate())
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_shengfen] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[shengfen] [nvarchar] (50) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_statpage] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[sessionid] [nvarchar] (50) NULL ,
	[userid] [nvarchar] (50) NULL ,
	[userip] [nvarchar] (50) NULL ,
	[logintime] [datetime] NULL DEFAULT (getdate()) ,
	[listdir] [nvarchar] (4000) NULL ,
	[listgoods] [nvarchar] (50) NULL ,
	[listtime] [nvarchar] (4000) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_stonegoods] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[goodsid] [int] NULL ,
	[stoneid] [int] NULL ,
	[adio] [float] NULL DEFAULT (0) ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_stoneuser] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[userid] [nvarchar] (50) NULL ,
	[stonename] [nvarchar] (200) NULL ,
	[compayname] [nvarchar] (200) NULL ,
	[compayaddree] [nvarchar] (255) NULL ,
	[idcard] [nvarchar] (50) NULL ,
	[email] [nvarchar] (100) NULL ,
	[qq] [nvarchar] (20) NULL ,
	[msn] [nvarchar] (100) NULL ,
	[web] [nvarchar] (255) NULL ,
	[tel] [nvarchar] (50) NULL ,
	[reckoning_addre] [nvarchar] (255) NULL ,
	[reckoning_youbian] [nvarchar] (20) NULL ,
	[reckoning_name] [nvarchar] (100) NULL ,
	[money] [money] NULL DEFAULT (0) ,
	[goodsnum] [int] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_type] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[goodstype] [nvarchar] (100) NULL ,
	[goodsadio] [float] NULL DEFAULT (-1) ,
	[goodstime] [datetime] NULL DEFAULT (getdate()) ,
	[sort] [int] NULL DEFAULT (0) ,
	[style] [nvarchar] (100) NULL ,
	[images] [nvarchar] (255) NULL DEFAULT ('-1') ,
	[selectimages] [nvarchar] (255) NULL DEFAULT ('-1') ,
	[visible] [bit] NULL DEFAULT (1) ,
	[leftclassnum] [int] NULL DEFAULT (0) ,
	[ext] [int] NULL DEFAULT (0) ,
	[classtype] [int] NULL DEFAULT (0) ,
	[defaultgoodsmoney] [nvarchar] (50) NULL ,
	[defaultgoodsmoney2] [nvarchar] (50) NULL ,
	[agentonemoney] [nvarchar] (50) NULL ,
	[agenttwomoney] [nvarchar] (50) NULL ,
	[agentthreemoney] [nvarchar] (50) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_type2] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[goodstypeid] [int] NULL ,
	[goodstype2] [nvarchar] (100) NULL ,
	[goodsadio] [float] NULL DEFAULT (-1) ,
	[goodstime] [datetime] NULL DEFAULT (getdate()) ,
	[sort] [int] NULL DEFAULT (0) ,
	[images] [nvarchar] (255) NULL DEFAULT ('-1') ,
	[selectimages] [nvarchar] (255) NULL DEFAULT ('-1') ,
	[visible] [bit] NULL DEFAULT (1) ,
	[leftclassnum] [int] NULL DEFAULT (0) ,
	[leftclassvisible] [bit] NULL DEFAULT (1) ,
	[ext] [int] NULL DEFAULT (0) ,
	[classtype] [int] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_type3] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[goodstypeid] [int] NULL ,
	[goodstype2id] [int] NULL ,
	[goodstype3] [nvarchar] (100) NULL ,
	[goodsadio] [float] NULL DEFAULT (-1) ,
	[sort] [int] NULL DEFAULT (0) ,
	[visible] [bit] NULL DEFAULT (1) ,
	[leftclassvisible] [bit] NULL DEFAULT (1) ,
	[leftclass2visible] [bit] NULL DEFAULT (1) ,
	[leftclassindexvisible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_user] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[userid] [nvarchar] (50) NULL ,
	[pass] [nvarchar] (50) NULL ,
	[username] [nvarchar] (50) NULL ,
	[question] [nvarchar] (200) NULL ,
	[answer] [nvarchar] (200) NULL ,
	[name] [nvarchar] (50) NULL ,
	[guojia] [nvarchar] (50) NULL ,
	[shengfen] [nvarchar] (50) NULL ,
	[diqu] [nvarchar] (50) NULL ,
	[dizhi] [nvarchar] (255) NULL ,
	[youbian] [nvarchar] (20) NULL ,
	[mail] [nvarchar] (100) NULL ,
	[qq] [nvarchar] (20) NULL ,
	[msn] [nvarchar] (100) NULL ,
	[tel] [nvarchar] (50) NULL ,
	[shengri] [nvarchar] (50) NULL ,
	[sex] [bit] NULL ,
	[images] [nvarchar] (255) NULL ,
	[isshapass] [bit] NULL DEFAULT (0) ,
	[isshaanswer] [bit] NULL DEFAULT (0) ,
	[countpoint] [int] NULL DEFAULT (0) ,
	[nowcycpoint] [int] NULL DEFAULT (0) ,
	[nowcountpoint] [int] NULL DEFAULT (0) ,
	[nowsystempoint] [int] NULL DEFAULT (0) ,
	[nowadminpoint] [int] NULL DEFAULT (0) ,
	[verifynowdate] [datetime] NULL DEFAULT (getdate()) ,
	[lasttime] [datetime] NULL ,
	[denglunum] [int] NULL DEFAULT (0) ,
	[ip] [nvarchar] (50) NULL ,
	[agent] [int] NULL DEFAULT (0) ,
	[agentone] [int] NULL DEFAULT (0) ,
	[agenttwo] [int] NULL DEFAULT (0) ,
	[agentthree] [int] NULL DEFAULT (0) ,
	[agentnow] [int] NULL DEFAULT (0) ,
	[grade] [int] NULL DEFAULT (0) ,
	[usermoneytype] [int] NULL DEFAULT (0) ,
	[admin] [int] NULL DEFAULT (0) ,
	[admintype] [int] NULL DEFAULT (0) ,
	[islock] [bit] NULL DEFAULT (0) ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_usergrade] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[themoney] [money] NULL DEFAULT (0) ,
	[thevalue] [nvarchar] (50) NULL ,
	[usermoneytype] [int] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_usermore] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[userid] [nvarchar] (50) NULL ,
	[name] [nvarchar] (50) NULL ,
	[youbian] [nvarchar] (20) NULL ,
	[address] [nvarchar] (255) NULL ,
	[tel] [nvarchar] (50) NULL ,
	[mail] [nvarchar] (100) NULL ,
	[qq] [nvarchar] (20) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_vote] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[name] [nvarchar] (200) NULL ,
	[datetime] [datetime] NULL DEFAULT (getdate()) ,
	[visiblejeiguo] [bit] NULL DEFAULT (1) ,
	[visible] [bit] NULL DEFAULT (1)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_votefw] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[voteid] [int] NULL ,
	[type] [nvarchar] (50) NULL ,
	[typeid] [int] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_voteselect] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[voteid] [int] NULL ,
	[voteselect] [nvarchar] (200) NULL ,
	[num] [int] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_youhui] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[youhuiname] [nvarchar] (200) NULL ,
	[youhuitype] [int] NULL DEFAULT (0) ,
	[youhuitime] [datetime] NULL ,
	[youhuitime2] [datetime] NULL ,
	[youhuimoney] [money] NULL DEFAULT (0) ,
	[youhuimoney2] [money] NULL DEFAULT (-1) ,
	[youhuizengsongtype] [float] NULL DEFAULT (0) ,
	[usergrade] [nvarchar] (200) NULL DEFAULT ('-1') ,
	[visible] [bit] NULL DEFAULT (1) ,
	[enabled] [bit] NULL DEFAULT (1) ,
	[text] [nvarchar] (4000) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_youhuigoods] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[youhuiid] [int] NULL ,
	[goodsid] [int] NULL ,
	[sessionid] [nvarchar] (50) NULL ,
	[thistemp] [bit] NULL DEFAULT (0) ,
	[money] [money] NULL ,
	[point] [int] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_youhuitype] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[youhuiid] [int] NULL ,
	[sessionid] [nvarchar] (50) NULL ,
	[classid] [int] NULL ,
	[classtype] [nvarchar] (20) NULL ,
	[datetime] [datetime] NULL DEFAULT (getdate()) ,
	[thistemp] [bit] NULL DEFAULT (0) ,
	[baohanxiaji] [bit] NULL DEFAULT (0)
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_zhuanti] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[name] [nvarchar] (200) NULL ,
	[fanwei] [nvarchar] (255) NULL ,
	[goodstypeid] [int] NULL DEFAULT (0) ,
	[type] [int] NULL DEFAULT (0) ,
	[rowtype] [int] NULL DEFAULT (0) ,
	[datetime] [datetime] NULL DEFAULT (getdate()) ,
	[visible] [bit] NULL DEFAULT (1) ,
	[zhuantitext] [ntext] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[lanvoza_zhuantixx] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[zhuantiid] [int] NULL ,
	[fanwei] [int] NULL
) ON [PRIMARY]
GO
CREATE PROCEDURE Lanvoza_CleanGwc
@sessionid nvarchar(50)
AS
SET NOCOUNT ON
DELETE lanvoza_gwc_userselect WHERE sessionid = @sessionid
DELETE lanvoza_gwcyouhui WHERE sessionid = @sessionid
DELETE lanvoza_gwc WHERE sessionid = @sessionid
GO
CREATE PROCEDURE Lanvoza_CreatOrder
@userid nvarchar(50),
@countmoney money,
@otherpayment money,
@customorderswitchprice money,
@ordercustomorderprice money,
@nowsumofmoney money,
@advancemoney money,
@advancepaymentid int,
@cultureid nvarchar(20),
@exchange float,
@paymentareaid int,
@paymentmodeid int,
@delivergoodsid int,
@consigneeid int,
@paymentnumber int,
@sessionid nvarchar(50),
@text nvarchar(2000),
@senddate nvarchar(50)
AS
SET NOCOUNT ON
DECLARE @orderid int
DECLARE @stoneid int
SET @stoneid = 0
SELECT @stoneid = stoneid FROM lanvoza_gwc WHERE sessionid = @sessionid AND gwctype = 0 AND stoneid IS NOT NULL
INSERT INTO lanvoza_order (userid, type, state, countmoney, goodscountmoney, customordermoney, paymentmodemoney, delivergoodsmoney, culturecountmoney, cultureid, nowmoney, nowpaymentmode, paymentarea, paymentmode, delivergoods, fukuan, consignee, datetime, senddatetime, thetext, isnew, isreader, inowfukuan, stoneid)
VALUES (@userid, 0, 0, @nowsumofmoney, @countmoney, @ordercustomorderprice, @customorderswitchprice, @otherpayment, @nowsumofmoney * @exchange, @cultureid, @advancemoney, @advancepaymentid, @paymentareaid, @paymentmodeid, @delivergoodsid, @paymentnumber, @consigneeid, getdate(), @senddate, @text, 1, 0, 0, @stoneid)
SET @orderid = @@identity
INSERT INTO lanvoza_orderitem (orderid, userid, goodsid, goodsname, goodsmoney, goodsmoney2, goodsnum, totalmoney, themoney, agentonemoney, agenttwomoney, agentthreemoney, point, islipin, issend, gwctype, gwcyouhuiid, youhuiname, thetext, addtime)
SELECT @orderid, @userid, t1.goodsid, t1.goodsname, t1.goodsmoney, t1.goodsmoney2, t1.goodsnum, t1.totalmoney,
CASE WHEN t2.themoney IS NULL THEN 0 ELSE t2.themoney END,
CASE WHEN t2.agentonemoney IS NULL THEN t1.goodsmoney2 ELSE t2.agentonemoney END,
CASE WHEN t2.agenttwomoney IS NULL THEN t1.goodsmoney2 ELSE t2.agenttwomoney END,
CASE WHEN t2.agentthreemoney IS NULL THEN t1.goodsmoney2 ELSE t2.agentthreemoney END,
t1.point, t1.islipin, 0, 0, t1.gwcyouhuiid, t3.youhuiname, t1.thetext, getdate()
FROM lanvoza_gwc t1 LEFT JOIN lanvoza_goods t2 ON t2.goodsid = t1.goodsid AND t1.islipin = 0 LEFT JOIN lanvoza_gwcyouhui t3 ON t3.id = t1.gwcyouhuiid
WHERE t1.sessionid = @sessionid AND t1.gwctype = 0
ORDER BY t1.id
SELECT @orderid
GO
CREATE PROCEDURE Lanvoza_GetUserInfo
@userid nvarchar(50)
AS
SET NOCOUNT ON
SELECT id, youbian, dizhi, tel, name, mail, guojia, shengfen, diqu FROM lanvoza_user WHERE userid = @userid
GO
CREATE PROCEDURE Lanvoza_setuserinfoxx
@id int,
@userid nvarchar(50),
@youbian nvarchar(20),
@dizhi nvarchar(255),
@p5 nvarchar(100),
@tel nvarchar(50),
@p7 nvarchar(100),
@p8 nvarchar(100),
@p9 nvarchar(100),
@name nvarchar(50),
@mail nvarchar(100),
@p12 int,
@guojia nvarchar(50),
@shengfen nvarchar(50),
@diqu nvarchar(50)
AS
SET NOCOUNT ON
UPDATE lanvoza_user SET youbian = @youbian, dizhi = @dizhi, tel = @tel, name = @name, mail = @mail, guojia = @guojia, shengfen = @shengfen, diqu = @diqu WHERE id = @id AND userid = @userid
GO
CREATE PROCEDURE Lanvoza_Getuserselect
@goodsid int,
@goodstableid int,
@goodsmoney2 money,
@symbol nvarchar(10)
AS
SET NOCOUNT ON
SELECT id, CASE WHEN money > 0 THEN thevalue + ' (+' + @symbol + CONVERT(varchar(20), money) + ')' WHEN money < 0 THEN thevalue + ' (-' + @symbol + CONVERT(varchar(20), 0 - money) + ')' ELSE thevalue END AS r1
FROM lanvoza_goodsexpselect WHERE goodsid = @goodsid AND goodstableid = @goodstableid AND thevalue <> '' ORDER BY id
GO
CREATE PROCEDURE Lanvoza_AddNewSelectValue
@thevalue nvarchar(200),
@goodstableselectid int,
@goodstypeid int,
@goodstableid int
AS
SET NOCOUNT ON
UPDATE lanvoza_goodsexpselect SET goodstableselectid = @goodstableselectid WHERE goodstableselectid = -1 AND goodstableid = @goodstableid AND thevalue = @thevalue
GO
CREATE PROCEDURE Lanvoza_conver_1to2
@fieldname nvarchar(100),
@goodstypeid nvarchar(20),
@goodstableid nvarchar(20),
@classtype nvarchar(20)
AS
SET NOCOUNT ON
DECLARE @tbl nvarchar(100)
DECLARE @col nvarchar(300)
DECLARE @sql nvarchar(4000)
IF @classtype = '1'
SET @tbl = '[type2_' + @goodstypeid + ']'
ELSE
SET @tbl = '[' + @goodstypeid + ']'
SET @col = 'CONVERT(varchar(200), [' + @fieldname + '])'
DELETE lanvoza_goodsexpselect WHERE goodstableid = @goodstableid
SET @sql = 'insert into lanvoza_goodstableselect (goodstableid, thevalue) select distinct ' + @goodstableid + ', ' + @col + ' from ' + @tbl + ' where ' + @col + ' <> '''' and ' + @col + ' <> ''in_lanvoza_goodsexpselect'' and ' + @col + ' not in (select thevalue from lanvoza_goodstableselect where goodstableid = ' + @goodstableid + ')'
EXEC(@sql)
SET @sql = 'insert into lanvoza_goodsexpselect (classtypeid, goodsid, goodstableid, goodstableselectid, thevalue, classtype) select ' + @goodstypeid + ', t.goodsid, ' + @goodstableid + ', s.id, s.thevalue, ' + @classtype + ' from ' + @tbl + ' t join lanvoza_goodstableselect s on s.goodstableid = ' + @goodstableid + ' and s.thevalue = CONVERT(varchar(200), t.[' + @fieldname + '])'
EXEC(@sql)
SET @sql = 'update ' + @tbl + ' set [' + @fieldname + '] = ''in_lanvoza_goodsexpselect'' where ' + @col + ' <> '''''
EXEC(@sql)
GO
CREATE PROCEDURE Lanvoza_conver_1to3
@fieldname nvarchar(100),
@goodstypeid nvarchar(20),
@goodstableid nvarchar(20),
@classtype nvarchar(20)
AS
SET NOCOUNT ON
DECLARE @tbl nvarchar(100)
DECLARE @col nvarchar(300)
DECLARE @sql nvarchar(4000)
IF @classtype = '1'
SET @tbl = '[type2_' + @goodstypeid + ']'
ELSE
SET @tbl = '[' + @goodstypeid + ']'
SET @col = 'CONVERT(varchar(200), [' + @fieldname + '])'
DELETE lanvoza_goodsexpselect WHERE goodstableid = @goodstableid
SET @sql = 'insert into lanvoza_goodstableselect (goodstableid, thevalue) select distinct ' + @goodstableid + ', ' + @col + ' from ' + @tbl + ' where ' + @col + ' <> '''' and ' + @col + ' <> ''in_lanvoza_goodsexpselect'' and ' + @col + ' not in (select thevalue from lanvoza_goodstableselect where goodstableid = ' + @goodstableid + ')'
EXEC(@sql)
SET @sql = 'insert into lanvoza_goodsexpselect (classtypeid, goodsid, goodstableid, goodstableselectid, thevalue, classtype) select ' + @goodstypeid + ', t.goodsid, ' + @goodstableid + ', s.id, s.thevalue, ' + @classtype + ' from ' + @tbl + ' t join lanvoza_goodstableselect s on s.goodstableid = ' + @goodstableid + ' and s.thevalue = CONVERT(varchar(200), t.[' + @fieldname + '])'
EXEC(@sql)
SET @sql = 'update ' + @tbl + ' set [' + @fieldname + '] = ''in_lanvoza_goodsexpselect'' where ' + @col + ' <> '''''
EXEC(@sql)
GO
CREATE PROCEDURE Lanvoza_conver_2to1
@fieldname nvarchar(100),
@goodstypeid nvarchar(20),
@goodstableid nvarchar(20),
@classtype nvarchar(20)
AS
SET NOCOUNT ON
DECLARE @tbl nvarchar(100)
DECLARE @sql nvarchar(4000)
DECLARE @n int
DECLARE @id int
DECLARE @gid int
DECLARE @value nvarchar(500)
IF @classtype = '1'
SET @tbl = '[type2_' + @goodstypeid + ']'
ELSE
SET @tbl = '[' + @goodstypeid + ']'
SET @sql = 'update ' + @tbl + ' set [' + @fieldname + '] = '''' where CONVERT(varchar(200), [' + @fieldname + ']) = ''in_lanvoza_goodsexpselect'''
EXEC(@sql)
SELECT @n = count(*) FROM lanvoza_goodsexpselect WHERE goodstableid = @goodstableid
WHILE @n > 0
BEGIN
SELECT @id = id, @gid = goodsid, @value = thevalue FROM lanvoza_goodsexpselect WHERE goodstableid = @goodstableid
IF @value IS NULL
SET @value = ''
SET @value = REPLACE(@value, '''', '''''')
SET @sql = 'update ' + @tbl + ' set [' + @fieldname + '] = CASE WHEN [' + @fieldname + '] IS NULL OR CONVERT(varchar(200), [' + @fieldname + ']) = '''' THEN N''' + @value + ''' ELSE [' + @fieldname + '] + N'',' + @value + ''' END where goodsid = ' + CONVERT(varchar(20), @gid)
EXEC(@sql)
DELETE lanvoza_goodsexpselect WHERE id = @id
SET @n = @n - 1
END
GO
CREATE PROCEDURE Lanvoza_conver_2to3
@fieldname nvarchar(100),
@goodstypeid nvarchar(20),
@goodstableid nvarchar(20),
@classtype nvarchar(20)
AS
SET NOCOUNT ON
RETURN
GO
CREATE PROCEDURE Lanvoza_conver_3to1
@fieldname nvarchar(100),
@goodstypeid nvarchar(20),
@goodstableid nvarchar(20),
@classtype nvarchar(20)
AS
SET NOCOUNT ON
DECLARE @tbl nvarchar(100)
DECLARE @sql nvarchar(4000)
DECLARE @n int
DECLARE @id int
DECLARE @gid int
DECLARE @value nvarchar(500)
IF @classtype = '1'
SET @tbl = '[type2_' + @goodstypeid + ']'
ELSE
SET @tbl = '[' + @goodstypeid + ']'
SET @sql = 'update ' + @tbl + ' set [' + @fieldname + '] = '''' where CONVERT(varchar(200), [' + @fieldname + ']) = ''in_lanvoza_goodsexpselect'''
EXEC(@sql)
SELECT @n = count(*) FROM lanvoza_goodsexpselect WHERE goodstableid = @goodstableid
WHILE @n > 0
BEGIN
SELECT @id = id, @gid = goodsid, @value = thevalue FROM lanvoza_goodsexpselect WHERE goodstableid = @goodstableid
IF @value IS NULL
SET @value = ''
SET @value = REPLACE(@value, '''', '''''')
SET @sql = 'update ' + @tbl + ' set [' + @fieldname + '] = CASE WHEN [' + @fieldname + '] IS NULL OR CONVERT(varchar(200), [' + @fieldname + ']) = '''' THEN N''' + @value + ''' ELSE [' + @fieldname + '] + N'',' + @value + ''' END where goodsid = ' + CONVERT(varchar(20), @gid)
EXEC(@sql)
DELETE lanvoza_goodsexpselect WHERE id = @id
SET @n = @n - 1
END
GO
CREATE PROCEDURE lanvoza_orderitem2cardonline
@orderid int
AS
SET NOCOUNT ON
INSERT INTO lanvoza_card_online (orderitemid, userid, state)
SELECT t1.id, t3.id, 0 FROM lanvoza_orderitem t1 JOIN lanvoza_goods t2 ON t2.goodsid = t1.goodsid JOIN lanvoza_user t3 ON t3.userid = t1.userid
WHERE t1.orderid = @orderid AND t1.islipin = 0 AND t2.goodskind = 2 AND t1.id NOT IN (SELECT orderitemid FROM lanvoza_card_online WHERE orderitemid IS NOT NULL)
GO
CREATE PROCEDURE lanvoza_GetRecordFromPage
@tblName varchar(255),
@fldName varchar(255),
@PageSize int = 10,
@PageIndex int = 1,
@IsReCount bit = 0,
@OrderType bit = 0,
@strWhere varchar(1000) = '',
@fields varchar(1000) = '*'
AS
SET NOCOUNT ON
DECLARE @sql varchar(4000)
DECLARE @order varchar(10)
DECLARE @where varchar(1100)
DECLARE @where2 varchar(1100)
IF @OrderType = 1
SET @order = ' desc'
ELSE
SET @order = ' asc'
IF @strWhere = ''
BEGIN
SET @where = ''
SET @where2 = ' where '
END
ELSE
BEGIN
SET @where = ' where ' + @strWhere
SET @where2 = ' where (' + @strWhere + ') and '
END
IF @IsReCount = 1
BEGIN
SET @sql = 'select count(*) as Total from ' + @tblName + @where
EXEC(@sql)
RETURN
END
IF @PageIndex <= 1
SET @sql = 'select top ' + CONVERT(varchar(20), @PageSize) + ' ' + @fields + ' from ' + @tblName + @where + ' order by ' + @fldName + @order
ELSE
SET @sql = 'select top ' + CONVERT(varchar(20), @PageSize) + ' ' + @fields + ' from ' + @tblName + @where2 + @fldName + ' not in (select top ' + CONVERT(varchar(20), (@PageIndex - 1) * @PageSize) + ' ' + @fldName + ' from ' + @tblName + @where + ' order by ' + @fldName + @order + ') order by ' + @fldName + @order
EXEC(@sql)
GO
CREATE PROCEDURE lanvoza_getdefaultads
@position nvarchar(100)
AS
SET NOCOUNT ON
SELECT DISTINCT t1.id FROM lanvoza_adsxml t1 JOIN lanvoza_adsxmlxx t2 ON t2.adsid = t1.id
WHERE t1.xmlfile = @position AND t1.visible = 1 AND t2.thistemp = 0 AND (t2.classtype = 'all' OR t2.classtype = N'首页')
GO
CREATE PROCEDURE lanvoza_getgoodstypeADS
@position nvarchar(100),
@typeid int
AS
SET NOCOUNT ON
SELECT DISTINCT t1.id FROM lanvoza_adsxml t1 JOIN lanvoza_adsxmlxx t2 ON t2.adsid = t1.id
WHERE t1.xmlfile = @position AND t1.visible = 1 AND t2.thistemp = 0 AND (t2.classtype = 'all' OR (t2.classtype = 'goodstype' AND t2.classid = @typeid))
GO
CREATE PROCEDURE lanvoza_getgoodstype2ads
@position nvarchar(100),
@typeid int,
@type2id int
AS
SET NOCOUNT ON
SELECT DISTINCT t1.id FROM lanvoza_adsxml t1 JOIN lanvoza_adsxmlxx t2 ON t2.adsid = t1.id
WHERE t1.xmlfile = @position AND t1.visible = 1 AND t2.thistemp = 0 AND (t2.classtype = 'all' OR (t2.classtype = 'goodstype2' AND t2.classid = @type2id) OR (t2.classtype = 'goodstype' AND t2.classid = @typeid AND t2.baohanxiaji = 1))
GO
CREATE PROCEDURE lanvoza_getgoodstype3ads
@classtype nvarchar(20),
@type2id int,
@typeid int,
@position nvarchar(100),
@type3id int
AS
SET NOCOUNT ON
SELECT DISTINCT t1.id FROM lanvoza_adsxml t1 JOIN lanvoza_adsxmlxx t2 ON t2.adsid = t1.id
WHERE t1.xmlfile = @position AND t1.visible = 1 AND t2.thistemp = 0 AND (t2.classtype = 'all' OR (t2.classtype = 'goodstype3' AND t2.classid = @type3id) OR (t2.classtype = 'goodstype2' AND t2.classid = @type2id AND t2.baohanxiaji = 1) OR (t2.classtype = 'goodstype' AND t2.classid = @typeid AND t2.baohanxiaji = 1))
GO
CREATE PROCEDURE Lanvoza_GetgoodsADS
@position nvarchar(100),
@type3id int,
@type2id int,
@typeid int,
@goodsid int
AS
SET NOCOUNT ON
SELECT DISTINCT t1.id FROM lanvoza_adsxml t1 JOIN lanvoza_adsxmlxx t2 ON t2.adsid = t1.id
WHERE t1.xmlfile = @position AND t1.visible = 1 AND t2.thistemp = 0 AND (t2.classtype = 'all' OR (t2.classtype = 'goods' AND t2.classid = @goodsid) OR (t2.classtype = 'goodstype3' AND t2.classid = @type3id AND t2.baohanxiaji = 1) OR (t2.classtype = 'goodstype2' AND t2.classid = @type2id AND t2.baohanxiaji = 1) OR (t2.classtype = 'goodstype' AND t2.classid = @typeid AND t2.baohanxiaji = 1))
GO
CREATE PROCEDURE lanvoza_getotherads
@position nvarchar(100)
AS
SET NOCOUNT ON
SELECT DISTINCT t1.id FROM lanvoza_adsxml t1 JOIN lanvoza_adsxmlxx t2 ON t2.adsid = t1.id
WHERE t1.xmlfile = @position AND t1.visible = 1 AND t2.thistemp = 0 AND t2.classtype = 'all'
GO
CREATE PROCEDURE Lanvoza_Clearup_BY_MS
AS
SET NOCOUNT ON
RETURN
GO
CREATE FUNCTION F_GetHelpCode(@str nvarchar(4000)) RETURNS varchar(4000)
AS
BEGIN
RETURN @str
END
GO
INSERT INTO lanvoza_adminuser (userid, pass, authorityid, visible) VALUES ('admin', 'EAEB8C1250F18A13B72C212CEB85F4CFC100F817', 0, 1)
INSERT INTO lanvoza_culture (cultureid, culturename, exchange, datetime) VALUES ('zh-CN', N'人民币', 1, getdate())
INSERT INTO lanvoza_paymentarea (area, datetime, visible) VALUES (N'全国', getdate(), 1)
INSERT INTO lanvoza_paymentmode (name, type, areaid, paytype, images, text, datetime, paymoney, isbai, visible) VALUES (N'货到付款', 3, ',1,', ',0,', '', N'送货上门时以现金付款。', getdate(), 0, 0, 1)
INSERT INTO lanvoza_delivergoods (areaid, type, name, themoney, times, text, datetime, delivertype, themoney2, gongshi, visible) VALUES (',1,', 1, N'送货上门', 0, N'1-3天', N'', getdate(), 0, 0, '', 1)
INSERT INTO lanvoza_help (helpclass, datetime, visible) VALUES (N'购物指南', getdate(), 1)
INSERT INTO lanvoza_help (helpclass, datetime, visible) VALUES (N'配送与付款', getdate(), 1)
INSERT INTO lanvoza_help (helpclass, datetime, visible) VALUES (N'售后服务', getdate(), 1)
GO
