/*
 * Groups plain data types inside MyDataType: structs that bundle references to scene objects and
 * UI components for characters, food, popups, header and cards, plus position ranges and two
 * enums. The structs are value types, so assigning one copies its reference fields, and later
 * changes to a copy leave the original untouched. Each struct constructor sets every field, which
 * the C# rules Unity compiles with require of struct constructors. Structs without a constructor
 * start with null references and zero numbers.
 */
using UnityEngine;

namespace MyLibraryIkusei
{
    /// <summary>
    /// Holds no fields or methods of its own; the nested types are reached as MyDataType.Name.
    /// </summary>
    public class MyDataType : MonoBehaviour
    {

        /// <summary>
        /// キャラ関連のデータ型
        /// </summary>
        public struct ObjCharaType
        {
            /// <summary>
            /// キャラ
            /// </summary>
            public GameObject goObj;
            public TweenPosition twpObj;

            /// <summary>
            /// キャラアニメーション関連データ
            /// </summary>
            public GameObject goObjImgChara;
            public BoxCollider bcObjImgChara;
            public TweenPosition twpObjImgChara;
            public UISprite uisObjImgChara;
            public UISpriteAnimation uisaObjImgChara;

            /// <summary>
            /// キャラ食べ物関連データ
            /// </summary>
            public GameObject goObjImgEat;

            /// <summary>
            /// キャラセリフ関連データ
            /// </summary>
            public GameObject goObjImgSerif;
            public UISprite uisObjImgSerif;

            /// <summary>
            /// All four GameObject fields take goInit, both tweens take twpInit and both sprites
            /// take uisInit. Passing goInit: x therefore sets goObj, goObjImgChara, goObjImgEat and
            /// goObjImgSerif all to x until each is assigned separately. Every parameter has a
            /// default, yet new ObjCharaType() with no arguments calls the implicit parameterless
            /// constructor instead, which also leaves every field null.
            /// </summary>
            public ObjCharaType(int iInit = 0, GameObject goInit = null, BoxCollider bcInit = null, UIWidget uiwInit = null, UISprite uisInit = null, UISpriteAnimation uisaInit = null, UILabel uilInit = null, TweenPosition twpInit = null, TweenScale twsInit = null, TweenAlpha twaInit = null, BtnMng bmInit = null, Food foodscriptInit = null)
            {
                this.goObj = goInit;
                this.twpObj = twpInit;

                this.goObjImgChara = goInit;
                this.bcObjImgChara = bcInit;
                this.twpObjImgChara = twpInit;
                this.uisObjImgChara = uisInit;
                this.uisaObjImgChara = uisaInit;

                this.goObjImgEat = goInit;

                this.goObjImgSerif = goInit;
                this.uisObjImgSerif = uisInit;
            }



        }

        /// <summary>
        /// 食べ物関連のデータ型
        /// </summary>
        public struct ObjFoodType
        {
            /// <summary>
            /// 食べ物
            /// </summary>
            public GameObject goObj;
            public BtnMng bmObj;

            /// <summary>
            /// 食べ物アニメーション関連データ
            /// </summary>
            public BoxCollider bcObj;
            public UIWidget uiwObj;
            public UISprite uisObj;
            public UISpriteAnimation uisaObj;
            public TweenPosition twpObj;
            public TweenScale twsObj;
            /// <summary>
            /// Holds the Food component by reference, so copies of the struct share the same Food
            /// instance.
            /// </summary>
            public Food foodscriptObj;


            /// <summary>
            /// Each field takes its own matching parameter, so unlike ObjCharaType the references
            /// stay distinct; a call giving only goInit leaves every component field null.
            /// </summary>
            public ObjFoodType(int iInit = 0, GameObject goInit = null, BoxCollider bcInit = null, UIWidget uiwInit = null, UISprite uisInit = null, UISpriteAnimation uisaInit = null, UILabel uilInit = null, TweenPosition twpInit = null, TweenScale twsInit = null, TweenAlpha twaInit = null, BtnMng bmInit = null, Food foodscriptInit = null)
            {
                this.goObj = goInit;
                this.bmObj = bmInit;

                this.bcObj = bcInit;
                this.uiwObj = uiwInit;
                this.uisObj = uisInit;
                this.uisaObj = uisaInit;
                this.twpObj = twpInit;
                this.twsObj = twsInit;

                this.foodscriptObj = foodscriptInit;
            }

        }

        /// <summary>
        /// ギャラリー絵一部用のデータ型
        /// </summary>
        public struct ObjPopUpGallery
        {
            public GameObject goObj;

            public GameObject goObjLeft;
            public GameObject goObjRight;
            public GameObject goObjPageNum;

            /// <summary>
            /// The three child fields start as the same object as goObj, or all null by default, so
            /// each child must be set separately to point at a different object.
            /// </summary>
            public ObjPopUpGallery(GameObject goInit = null)
            {
                this.goObj = goInit;

                this.goObjLeft = goInit;
                this.goObjRight = goInit;
                this.goObjPageNum = goInit;
            }
        }
        /// <summary>
        /// ギャラリー絵ページ用のデータ型
        /// </summary>
        public struct ObjPopUpGalleryPage
        {
            public GameObject goObj;

            public GameObject goObjDetail1;
            public GameObject goObjDetail2;
            public GameObject goObjDetail3;
            public GameObject goObjDetail4;

            /// <summary>
            /// Same pattern: goObj and the four detail slots all start as goInit.
            /// </summary>
            public ObjPopUpGalleryPage(GameObject goInit = null)
            {
                this.goObj = goInit;

                this.goObjDetail1 = goInit;
                this.goObjDetail2 = goInit;
                this.goObjDetail3 = goInit;
                this.goObjDetail4 = goInit;
            }
        }
        /// <summary>
        /// ギャラリー絵詳細画像背景用のデータ型
        /// </summary>
        public struct ObjPopUpGalleryDetailBg
        {
            public GameObject goObj;

            public GameObject goClose;
            public GameObject goVoice;

            /// <summary>
            /// goClose and goVoice start equal to goObj.
            /// </summary>
            public ObjPopUpGalleryDetailBg(GameObject goInit = null)
            {
                this.goObj = goInit;

                this.goClose = goInit;
                this.goVoice = goInit;
            }
        }
        /// <summary>
        /// ギャラリー絵詳細キャラ用のデータ型
        /// </summary>
        public struct ObjPopUpGalleryDetailChara
        {
            public GameObject goObj;

            public GameObject goChara;
            public GameObject goSerif;

            /// <summary>
            /// goChara and goSerif start equal to goObj.
            /// </summary>
            public ObjPopUpGalleryDetailChara(GameObject goInit = null)
            {
                this.goObj = goInit;

                this.goChara = goInit;
                this.goSerif = goInit;
            }
        }

        /// <summary>
        /// 設定画面用のデータ型
        /// </summary>
        public struct ObjPopUpSetting
        {
            public GameObject goObj;
            public GameObject goObjSetting;
            public GameObject goObjSettingSound;
            public GameObject goObjSettingStaff;
            public GameObject goObjStaff;
            public GameObject goObjStaffBack;

            /// <summary>
            /// All six fields start as goInit, which is null by default.
            /// </summary>
            public ObjPopUpSetting(GameObject goInit = null)
            {
                this.goObj = goInit;
                this.goObjSetting = goInit;
                this.goObjStaff = goInit;
                this.goObjStaffBack = goInit;
                this.goObjSettingSound = goInit;
                this.goObjSettingStaff = goInit;
            }
        }

        /// <summary>
        /// ヘルプ画面用のデータ型
        /// </summary>
        public struct ObjPopUpHelp
        {
            public GameObject goObj;
            public GameObject goContents;
            public UISprite uisContents;
            public GameObject goNext;
            public BtnMng bmNext;
            public TweenScale twsNext;

            /// <summary>
            /// goObj, goContents and goNext all take goInit, while the sprite, button and tween
            /// each take their own parameter.
            /// </summary>
            public ObjPopUpHelp(GameObject goInit = null, UISprite uisInit = null, BtnMng bmInit = null, TweenScale twsInit = null)
            {
                this.goObj = goInit;
                this.goContents = goInit;
                this.uisContents = uisInit;
                this.goNext = goInit;
                this.bmNext = bmInit;
                this.twsNext = twsInit;
            }
        }

        /// <summary>
        /// エンディング画面用のデータ型
        /// </summary>
        public struct ObjEnding
        {
            public GameObject goObj;

            public GameObject goObjYes;
            public GameObject goObjNo;

            public GameObject goObjNext;
            public GameObject goObjReset;

            /// <summary>
            /// 
            /// 「ゲームスタートです」
            /// 
            /// </summary>
            public GameObject goEndStartText;

            /// <summary>
            /// 
            /// 「エピローグ」
            /// 
            /// </summary>
            public GameObject goEpilogue;

            public ObjEnding(GameObject goInit = null)
            {
                this.goObj = goInit;
                this.goObjYes = goInit;
                this.goObjNo = goInit;

                this.goObjNext = goInit;

                this.goEndStartText = goInit;
                this.goEpilogue = goInit;

                // Assigned without this., which names the same field; the line is still needed
                // because every field of the struct must be set before the constructor returns.
                goObjReset = goInit;

            }
        }

        /// <summary>
        /// 最初からやりなおす用のデータ型
        /// </summary>
        public struct ObjReset
        {
            /// <summary>
            /// 
            /// 「最初からやりなおす」
            /// 
            /// </summary>
            public GameObject goObj;

            /// <summary>
            /// 
            /// 「やりなおす」
            /// 
            /// </summary>
            public GameObject goObjYes;

            /// <summary>
            /// 
            /// 「やりなおさない」
            /// 
            /// </summary>
            public GameObject goObjNo;

            /// <summary>
            /// All three options start as goInit, which is null by default.
            /// </summary>
            public ObjReset(GameObject goInit = null)
            {
                this.goObj = goInit;
                this.goObjYes = goInit;
                this.goObjNo = goInit;
            }
        }

        /// <summary>
        /// キャラクターの位置データ用のデータ型
        /// 
        ///     fXposMin			キャラのX座標下限値
        /// 	fXposMax			キャラのX座標上限値
        /// 	fYposMin			キャラのY座標下限値
        /// 	fYposMax			キャラのY座標上限値
        /// 
        /// </summary>
        public struct CharaPosDataType
        {
            /// <summary>
            /// No constructor, so default(CharaPosDataType) or new CharaPosDataType() gives 0 for
            /// every float and Vector3.zero for v3LvUpPos.
            /// </summary>
            public float fXposMin;
            public float fXposMax;
            public float fYposMin;
            public float fYposMax;
            public float fXPosEatDiff;
            public float fYPosEatDiff;
            public float fYPosPivotDiff;
            public float fYPosDepth;
            public Vector3 v3LvUpPos;
        }

        /// <summary>
        /// Values follow declaration order from 0, so a stored or serialized value of 2 means Other
        /// and 4 means Parrent, and inserting a member earlier shifts every later number.
        /// </summary>
        public enum EnumBtnTarget
        {
            Manager,
            MainPanel,
            Other,

            Self,
            Parrent,
        }

        /// <summary>
        /// Numbered 0 to 6 in order, from Idol = 0 to LvUp = 6, so reordering changes the meaning
        /// of any stored integer value.
        /// </summary>
        public enum EnumCharaState
        {
            Idol,
            Idoling,
            Move,
            MoveEat,
            Eat,
            Serif,
            LvUp
        }

        /// <summary>
        /// ステータスヘッダー用のデータ型
        /// 
        ///     goObj           親
        /// 	    goExp       ゲージ
        /// 	    uisExp      
        /// 	    goExpText   ゲージ数値
        /// 	    uilExpText  
        /// 	    goLv        レベル
        /// 	    uisLv       
        /// 	    goMoneyText 所持金
        /// 	    uilMoneyText
        /// 	
        /// </summary>
        public struct ObjHeaderStatus
        {
            /// <summary>
            /// Each GameObject is paired with its sprite or label, but nothing ties a pair
            /// together, so both halves must be filled separately.
            /// </summary>
            public GameObject goObj;
            public GameObject goExp;
            public UISprite uisExp;
            public GameObject goExpText;
            public UILabel uilExpText;
            public GameObject goLv;
            public UISprite uisLv;
            public GameObject goMoneyText;
            public UILabel uilMoneyText;
        }

        /// <summary>
        /// ヘッダー用のデータ型
        /// 
        ///     goObj           親
        /// 	    S_Status    ステータス
        /// 	
        /// </summary>
        public struct ObjHeaderType
        {
            public GameObject goObj;

            /// <summary>
            /// Nested by value, so copying ObjHeaderType copies the status block as well, and
            /// changing S_Status on a copy leaves the original unchanged.
            /// </summary>
            public ObjHeaderStatus S_Status;
        }

        /// <summary>
        /// ババ抜き用のデータを保存する用の型
        /// </summary>
        public struct ObjTrumpType
        {
            /// <summary>
            /// No constructor, so every reference starts null until it is set.
            /// </summary>
            public GameObject goObj;
            public UISprite uisObj;
            public UISpriteAnimation uisaObj;
            public TweenPosition twpObj;
            public TweenAlpha twaObj;
        }
    }
}
