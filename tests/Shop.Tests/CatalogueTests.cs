using System;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace Shop.Tests
{
    /// <summary>An installed shop with two categories (one in the template style, one in the old style "default"),
    /// goods, a vote, help, FAQ, a topic, a promotion with a gift and an ad, all put there with SQL before any page is seen
    /// (the goods lists are cached by the application).</summary>
    public sealed class Catalogue : IDisposable
    {
        public readonly Shop Shop = new Shop();
        public Site Site => Shop.Site;
        public readonly int Digital, Camera, Slr, Books, Novels, Wuxia, CameraGoods, BookGoods, Vote, OptionA, OptionB, Help, Topic, Promotion, Gift, Ad;

        public Catalogue()
        {
            Digital = Id("insert into lanvoza_type (goodstype,style,sort) values (@n,'DefaultStyle:1',1)", ("@n", "数码"));
            Books = Id("insert into lanvoza_type (goodstype,style,sort) values (@n,'default',2)", ("@n", "图书"));
            Camera = Id("insert into lanvoza_type2 (goodstypeid,goodstype2) values (@t,@n)", ("@t", Digital), ("@n", "相机"));
            Novels = Id("insert into lanvoza_type2 (goodstypeid,goodstype2) values (@t,@n)", ("@t", Books), ("@n", "小说"));
            Slr = Id("insert into lanvoza_type3 (goodstypeid,goodstype2id,goodstype3) values (@t,@t2,@n)", ("@t", Digital), ("@t2", Camera), ("@n", "单反"));
            Wuxia = Id("insert into lanvoza_type3 (goodstypeid,goodstype2id,goodstype3) values (@t,@t2,@n)", ("@t", Books), ("@t2", Novels), ("@n", "武侠"));
            // what the back office does for a new category: a table named by its id holds the goods' extension fields
            Site.Sql($"CREATE TABLE [dbo].[{Digital}] ( [goodsid] int NOT NULL PRIMARY KEY ) ON [PRIMARY]");
            Site.Sql($"ALTER TABLE dbo.[{Digital}] ADD [pinpai] nvarchar(50) NULL");
            Site.Sql($"CREATE TABLE [dbo].[{Books}] ( [goodsid] int NOT NULL PRIMARY KEY ) ON [PRIMARY]");
            Site.Sql("insert into lanvoza_goodstable (fieldname,fieldtype,fieldsize,fieldnamechina,goodstypeid,classtype,sort) values ('pinpai','nvarchar',50,@n,@t,0,1)", ("@n", "品牌名"), ("@t", Digital));
            const string goods = "insert into lanvoza_goods (goodsno,goodsname,goodstypeid,goodstype2id,goodstype3id,goodsimage,goodsbigimage,goodsmoney,goodsmoney2,goodsmoneyvip,themoney,goodstext,goodstext2,goodstop) values (@no,@n,@t,@t2,@t3,@i,@i,@m,@m2,@m2,@m2,@x,@x2,@top)";
            CameraGoods = Id(goods, ("@no", "A001"), ("@n", "佳能相机"), ("@t", Digital), ("@t2", Camera), ("@t3", Slr), ("@i", "upimages/a.gif"), ("@m", 5000), ("@m2", 4500), ("@x", "相机详细介绍"), ("@x2", "相机简介"), ("@top", 1));
            BookGoods = Id(goods, ("@no", "B001"), ("@n", "射雕英雄传"), ("@t", Books), ("@t2", Novels), ("@t3", Wuxia), ("@i", "upimages/b.gif"), ("@m", 50), ("@m2", 45), ("@x", "金庸小说"), ("@x2", "武侠经典"), ("@top", 1));
            for (int i = 1; i <= 22; i++)
                Id(goods, ("@no", "P" + i), ("@n", "批量商品" + i), ("@t", Digital), ("@t2", Camera), ("@t3", Slr), ("@i", "upimages/p.gif"), ("@m", 100 + i), ("@m2", 90 + i), ("@x", "批量"), ("@x2", "批量"), ("@top", 0));
            Site.Sql($"insert into [{Digital}] (goodsid,pinpai) values (@g,@p)", ("@g", CameraGoods), ("@p", "佳能牌"));
            Site.Sql($"insert into [{Books}] (goodsid) values (@g)", ("@g", BookGoods));
            var file = Id("insert into lanvoza_file (fileurl,fileext,filewidth,filehigh) values ('upimages/more1.gif','gif',10,10)");
            Site.Sql("insert into lanvoza_goodsmoreimages (goodsid,url) values (@g,@f)", ("@g", CameraGoods), ("@f", file));
            Site.Sql("insert into lanvoza_question (userid,question,goodsid,vote,auditing) values ('bob',@q,@g,4,1)", ("@q", "很好的相机评论"), ("@g", CameraGoods));

            Vote = Id("insert into lanvoza_vote (name) values (@n)", ("@n", "你喜欢哪个"));
            OptionA = Id("insert into lanvoza_voteselect (voteid,voteselect) values (@v,@n)", ("@v", Vote), ("@n", "选项甲"));
            OptionB = Id("insert into lanvoza_voteselect (voteid,voteselect) values (@v,@n)", ("@v", Vote), ("@n", "选项乙"));
            Site.Sql("insert into lanvoza_votefw (voteid,type,typeid) values (@v,'all',-1)", ("@v", Vote));
            var helpClass = Id("insert into lanvoza_help (helpclass) values (@n)", ("@n", "购物指南"));
            Help = Id("insert into lanvoza_helpxx (helpclassid,helpbiaoti,helptext) values (@c,@b,@t)", ("@c", helpClass), ("@b", "如何购物"), ("@t", "购物帮助正文"));
            Site.Sql("insert into lanvoza_question (userid,question,answer,isembody,isanswer) values ('u',@q,@a,1,1)", ("@q", "怎么付款"), ("@a", "货到付款"));
            Topic = Id("insert into lanvoza_zhuanti (name,zhuantitext,rowtype) values (@n,@t,1)", ("@n", "春季专题"), ("@t", "专题正文"));
            Site.Sql("insert into lanvoza_zhuantixx (zhuantiid,fanwei) values (@z,0)", ("@z", Topic));
            Promotion = Id("insert into lanvoza_youhui (youhuiname,youhuitime,youhuitime2,text) values (@n,'2020-01-01','2099-01-01',@t)", ("@n", "满百减十"), ("@t", "优惠说明"));
            Gift = Id("insert into lanvoza_gift (goodsname,goodsimage,goodsbigimage,goodsmoney,goodstext) values (@n,'upimages/c.gif','upimages/c.gif',10,@t)", ("@n", "礼品杯子"), ("@t", "杯子介绍"));
            Site.Sql("insert into lanvoza_youhuitype (youhuiid,classid,classtype) values (@y,0,'all')", ("@y", Promotion));
            Site.Sql("insert into lanvoza_youhuigoods (youhuiid,goodsid) values (@y,@g)", ("@y", Promotion), ("@g", Gift));
            Ad = Id("insert into lanvoza_adsxml (imageurl,navigateurl,alternatetext,xmlfile) values ('upimages/ad.gif','http://ads.example/landing',@a,'leftads1')", ("@a", "广告"));
            Site.Sql("insert into lanvoza_adsxmlxx (adsid,classtype,thistemp) values (@a,'all',0)", ("@a", Ad));
            Site.Sql("insert into LANVOZA_admin (regread) values (@r)", ("@r", "商家入驻条款"));
            // guests may comment (the setting the back office writes)
            var cfg = Path.Combine(Site.WebRoot, "hishopwebset.config");
            Site.Write("hishopwebset.config", File.ReadAllText(cfg).Replace("key=\"commenton_isreguser\" value=\"0\"", "key=\"commenton_isreguser\" value=\"1\""));
            // the wizard's web.config write restarts the application once the polling watcher sees it: let that happen before the first page
            var log = Path.Combine(Site.RunDir, "logs", "fastcgi.log");
            for (int i = 0; i < 150 && !File.ReadAllText(log).Contains("web.config"); i++) Thread.Sleep(100);
        }

        int Id(string sql, params (string, object)[] ps) => Convert.ToInt32(Site.Sql(sql + " select @@identity", ps).Rows[0][0]);

        /// <summary>Runs the body with the old style "default" as the shop's default style (setting -1), then puts the template style back.</summary>
        public void WithOldDefaultStyle(Action body)
        {
            var cfg = Path.Combine(Site.WebRoot, "hishopwebset.config");
            var text = File.ReadAllText(cfg);
            Site.Write("hishopwebset.config", text.Replace("key=\"-1\" value=\"DefaultStyle:1\"", "key=\"-1\" value=\"default\""));
            try
            {
                for (int i = 0; i < 50 && Site.Get(Site.Client(), "FAQ.aspx").Contains("location.href"); i++) Thread.Sleep(200);
                body();
            }
            finally
            {
                Site.Write("hishopwebset.config", text);
                for (int i = 0; i < 50 && !Site.Get(Site.Client(), "FAQ.aspx").Contains("location.href"); i++) Thread.Sleep(200);
            }
        }

        public void Dispose() => Shop.Dispose();
    }

    [CollectionDefinition("catalogue")] public class CatalogueCollection : ICollectionFixture<Catalogue> { }

    [Collection("catalogue")]
    public class CatalogueTests
    {
        readonly Catalogue cat;
        readonly Site site;
        public CatalogueTests(Catalogue cat) { this.cat = cat; site = cat.Site; }

        /// <summary>The address a redirect's body names (Mono writes non-ASCII query text raw into the Location header).</summary>
        static string Location(string body) => WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(body, "Object moved to <a href=\"([^\"]*)\"").Groups[1].Value);
        static string Text(string html) => System.Text.RegularExpressions.Regex.Replace(WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(html, "<[^>]*>", " ")), "\\s+", " ");

        [Fact]
        public void HomePageListsGoodsCategoriesVoteTopicsHelpAndAds()
        {
            var c = site.Client();
            Assert.Contains("location.href='DefaultStyle/default.aspx'", site.Get(c, "/"));
            var html = site.Get(c, "DefaultStyle/default.aspx");
            var text = Text(html);
            Assert.Contains("佳能相机", text);
            Assert.Contains("射雕英雄传", text);
            Assert.Contains("市场价：￥5,000.00", text);            // list style 1
            Assert.Contains("VIP价：", text);                      // list style 4
            Assert.Contains($"defaulttype.aspx?typeid={cat.Books}", html);
            Assert.Contains("你喜欢哪个", text);
            Assert.Contains($"viewhelp.aspx?type=1&id={cat.Topic}", html);
            Assert.Contains($"viewhelp.aspx?id={cat.Help}", html);
            Assert.Contains($"Lanvoza_adsGOTO.aspx?adsid={cat.Ad}&url=http%3a%2f%2fads.example%2flanding", html);
        }

        [Fact]
        public void EachCategoryLevelListsItsGoodsInTheCategorysStyle()
        {
            var c = site.Client();
            var one = site.Get(c, $"DefaultStyle/defaulttype.aspx?typeid={cat.Digital}");
            Assert.Contains("<img src='../upimages/a.gif' border=\"0\" width=\"100\">", one);   // list style 6
            Assert.Contains("会员价：91.", Text(one));                                           // item-template file (zero style)
            Assert.DoesNotContain("射雕英雄传", one);
            var two = Text(site.Get(c, $"DefaultStyle/defaulttype2.aspx?typeid={cat.Digital}&type2id={cat.Camera}"));
            Assert.Contains("网上商店 - 数码 - 相机", two);
            Assert.Contains("佳能相机", two);
            var three = Text(site.Get(c, $"DefaultStyle/defaulttype3.aspx?typeid={cat.Digital}&type2id={cat.Camera}&type3id={cat.Slr}"));
            Assert.Contains("网上商店 - 数码 - 相机 - 单反", three);
            Assert.Contains("佳能相机", three);

            // a category in the old style is sent to the root pages, which list with hishopascx/goods_listtype
            Assert.Contains($"location.href='/defaulttype.aspx?typeid={cat.Books}'", site.Get(c, $"DefaultStyle/defaulttype.aspx?typeid={cat.Books}"));
            var old = site.Get(c, $"defaulttype.aspx?typeid={cat.Books}");
            Assert.Contains("style/default/GMycss.css", old);
            Assert.Contains("<font class='goodsname'>射雕英雄传</font>", old);
            Assert.Contains("会员价：￥45.00", Text(old));
            var old2 = Text(site.Get(c, $"defaulttype2.aspx?typeid={cat.Books}&type2id={cat.Novels}"));
            Assert.Contains("武侠", old2);
            Assert.Contains("射雕英雄传", old2);
        }

        [Fact]
        public void ProductPageShowsDataAttributesImagesGiftsAndComments()
        {
            var c = site.Client();
            var html = site.Get(c, $"DefaultStyle/viewgoods.aspx?goodsid={cat.CameraGoods}");
            var text = Text(html);
            Assert.Contains("商品编号: A001", text);
            Assert.Contains("优惠价: ￥4,500.00", text);
            Assert.Contains("品牌名： 佳能牌", text);                   // extension attribute
            Assert.Contains("相机详细介绍", text);
            Assert.Contains("href=\"/DefaultStyle/viewbigimages.aspx?imageurl=/upimages/a.gif\"", html);
            Assert.Contains("src=\"../upimages/more1.gif\"", html);       // more images
            Assert.Contains($"viewlipin.aspx?id={cat.Gift}", html);      // gift of the running promotion
            Assert.Contains("很好的相机评论", text);
            Assert.Contains("<img src='/upimages/a.gif' border=0>", site.Get(c, "DefaultStyle/viewbigimages.aspx?imageurl=/upimages/a.gif"));
            Assert.Contains("<img src='/upimages/more1.gif' border=0>", site.Get(c, $"viewmoreimages.aspx?goodsid={cat.CameraGoods}"));
            Assert.True(Convert.ToInt32(site.Sql("select goodsviewnum from lanvoza_goods where goodsid=@g", ("@g", cat.CameraGoods)).Rows[0][0]) > 0);

            var old = Text(site.Get(c, $"viewgoods.aspx?goodsid={cat.BookGoods}"));   // old-style category: root page
            Assert.Contains("商品编号: B001", old);
            Assert.Contains("放大图片", old);
        }

        [Fact]
        public void ACommentIsStoredAndItsStarsAveragedIntoTheGoodsVote()
        {
            var c = site.Client();
            var page = $"DefaultStyle/viewgoods.aspx?goodsid={cat.CameraGoods}";
            var html = site.Get(c, page);
            var answer = site.Post(c, page, html, ("viewgoods_vote_text$text", "好书"), ("viewgoods_vote_star$star", "2"), ("viewgoods_vote_click$click", "提交"));
            Assert.Contains("发表成功", answer);
            Assert.Equal(1, site.Sql("select count(*) from lanvoza_question where goodsid=@g and question=@q and vote=2", ("@g", cat.CameraGoods), ("@q", "好书")).Rows[0][0]);
            Assert.Equal(3, site.Sql("select vote from lanvoza_goods where goodsid=@g", ("@g", cat.CameraGoods)).Rows[0][0]);   // (4 + 2) / 2
            Assert.Contains("好书", Text(site.Get(c, page)));
        }

        [Fact]
        public void SearchFindsByKeywordOrdersAndPages()
        {
            var c = site.Client();
            var home = site.Get(c, "DefaultStyle/default.aspx");
            var found = Text(site.Get(c, Location(site.Post(site.Client(false), "DefaultStyle/default.aspx", home, ("all_search_keyword$wordkey", "相机"), ("search$buttonsousuo", "搜索")))));
            Assert.Contains("共找到 1 件商品", found);
            Assert.Contains("佳能相机", found);

            var q = "DefaultStyle/search.aspx?topn=-1&typeid=&type2id=&type3id=&listnum=0&listbounk=goodsname&listtype=1&goodskey=%E6%89%B9%E9%87%8F&goodsorderby=goodsmoney2&goodsdesc=1";
            var first = site.Get(c, q);
            Assert.Contains("共找到 22 件商品,当前第 1 页, 20 件/页,共 2 页", Text(first));
            Assert.Matches("批量商品22 .*批量商品21 ", Text(first));                           // price, descending
            var second = Text(site.Post(c, q, first, ("__EVENTTARGET", "searchpage_setpage$AspNetPager1"), ("__EVENTARGUMENT", "2")));
            Assert.Contains("当前第 2 页", second);
            Assert.Contains("批量商品1 ", second);
            Assert.DoesNotContain("批量商品22", second);

            var old = Text(site.Get(c, $"search.aspx?topn=-1&typeid={cat.Books}&type2id=&type3id=&listnum=0&listbounk=goodsname&listtype=1&goodskey=%E5%B0%84%E9%9B%95&goodsorderby=goodsname&goodsdesc=0"));
            Assert.Contains("共找到 1 件商品", old);
        }

        [Fact]
        public void AVoteIsCountedOncePerVisitorAndItsResultShown()
        {
            var c = site.Client();
            var home = site.Get(c, "DefaultStyle/default.aspx");
            var result = Text(site.Post(c, "DefaultStyle/default.aspx", home, ("vote$DataList1$ctl00$voteselectlist", cat.OptionB.ToString()), ("vote$DataList1$ctl00$addvote", "投票")));
            Assert.Contains("选项乙 100.00% (1)", result);
            site.Get(c, $"DefaultStyle/view-addvote.aspx?action=add&voteid={cat.Vote}&selectvoteid={cat.OptionA}");
            Assert.Equal(0, site.Sql("select num from lanvoza_voteselect where id=@i", ("@i", cat.OptionA)).Rows[0][0]);
            Assert.Equal(1, site.Sql("select num from lanvoza_voteselect where id=@i", ("@i", cat.OptionB)).Rows[0][0]);
            // with its results hidden, the vote page opened from a typed link (no referrer) links back to nowhere
            site.Sql("update lanvoza_vote set visiblejeiguo=0 where id=@v", ("@v", cat.Vote));
            try { Assert.Contains("<a href=''>", site.Get(site.Client(), $"DefaultStyle/view-addvote.aspx?action=add&voteid={cat.Vote}&selectvoteid=-1")); }
            finally { site.Sql("update lanvoza_vote set visiblejeiguo=1 where id=@v", ("@v", cat.Vote)); }
        }

        [Fact]
        public void FaqHelpTopicPromotionAndGiftPagesShowTheirRows()
        {
            var c = site.Client();
            Assert.Contains("问：怎么付款", Text(site.Get(c, "DefaultStyle/faq.aspx")));
            Assert.Contains("购物帮助正文", Text(site.Get(c, $"DefaultStyle/viewhelp.aspx?id={cat.Help}")));
            Assert.Contains("专题正文", Text(site.Get(c, $"DefaultStyle/viewhelp.aspx?type=1&id={cat.Topic}")));
            Assert.Contains("优惠说明", Text(site.Get(c, $"DefaultStyle/viewhelp.aspx?type=2&id={cat.Promotion}")));
            var promo = Text(site.Get(c, $"DefaultStyle/viewyouhui.aspx?youhuiid={cat.Promotion}"));
            Assert.Contains("满百减十", promo);
            Assert.Contains("礼品杯子", promo);
            Assert.Contains("杯子介绍", Text(site.Get(c, $"DefaultStyle/viewlipin.aspx?id={cat.Gift}")));
        }

        [Fact]
        public void AnAdClickIsCountedAndGoesToItsAddress()
        {
            var r = site.Client(false).GetAsync(site.Url($"Lanvoza_adsGOTO.aspx?adsid={cat.Ad}&url=http%3a%2f%2fads.example%2flanding")).Result;
            Assert.Equal(HttpStatusCode.Found, r.StatusCode);
            Assert.Equal("http://ads.example/landing", r.Headers.Location.ToString());
            Assert.Equal(1, site.Sql("select clicknum from lanvoza_adsxml where id=@a", ("@a", cat.Ad)).Rows[0][0]);
            var other = site.Client(false).GetAsync(site.Url($"Lanvoza_adsGOTO.aspx?adsid={cat.Ad}&url=http%3a%2f%2fother.example%2f")).Result;
            Assert.NotEqual(HttpStatusCode.Found, other.StatusCode); // only the ad's own address is followed
            Assert.Equal(1, site.Sql("select clicknum from lanvoza_adsxml where id=@a", ("@a", cat.Ad)).Rows[0][0]);
        }

        [Fact]
        public void BecomingAMerchantAsksAGuestToLogInFirst()
        {
            var answer = site.Get(site.Client(), "stoneadd.aspx");
            Assert.Contains("window.location.href='loggin.aspx?returnurl=stoneadd.aspx'", answer);
        }

        [Fact]
        public void AnUnknownProductEndsOnTheErrorPage()
        {
            var c = site.Client();
            var r = c.GetAsync(site.Url("DefaultStyle/viewgoods.aspx?goodsid=99999")).Result;
            Assert.Equal("/defaultError.aspx", r.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("<span id=\"Label1\">", r.Content.ReadAsStringAsync().Result);
            Assert.True(site.Sql("select count(*) from Lanvoza_ErrLOG where path='/DefaultStyle/viewgoods.aspx'").Rows[0][0] is int n && n > 0);
        }

        [Fact]
        public void EmbeddableListsShowGoodsAndCategories()
        {
            var c = site.Client();
            var list = site.Get(c, "include_goodslist.aspx?liststyle=1&listnum=4&listtype=top&classtype=0&rownum=2&filename=x");
            Assert.Contains("<font class='goodsname'>射雕英雄传</font>", list);
            Assert.Contains("<font class='goodsname'>佳能相机</font>", list);
            var top = Text(site.Get(c, "include_top.aspx"));
            Assert.Contains("数码", top);
            Assert.Contains("图书", top);
        }

        [Fact]
        public void WithAnOldDefaultStyleTheRootPagesServeHomeFaqHelpErrorsAndMerchantTerms()
        {
            cat.WithOldDefaultStyle(() =>
            {
                var c = site.Client();
                Assert.Contains("Processed in", site.Get(c, "default.aspx"));
                Assert.Contains("怎么付款", Text(site.Get(c, "FAQ.aspx")));
                Assert.Contains("购物帮助正文", Text(site.Get(c, $"viewhelp.aspx?id={cat.Help}")));
                var err = site.Get(c, "nuiversalityErr.aspx?err=%E5%87%BA%E9%94%99%E4%BA%86&returnurl=default.aspx");
                Assert.Contains("出错了", err);
                Assert.Contains("href=\"default.aspx\"", err);
                var terms = site.Get(c, "stoneadd_read.aspx");
                Assert.Contains("商家入驻条款", terms);
                Assert.Contains("loggin.aspx?returnurl=stoneadd.aspx", site.Post(c, "stoneadd_read.aspx", terms, ("next", "同意"))); // accepted: on to the form, which wants a login
            });
        }
    }
}
