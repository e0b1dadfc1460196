/*
 * Lazily created single instance holding the product and category button fonts. Both start at
 * Arial 10 and are replaced once, from AppConfiguration, on the first GetInstance call. Setters
 * let callers swap either font on the shared instance.
 */
using System.Drawing;


namespace BELVANIA.Business
{
    public class PosMenuItemConfig
    {
        static private PosMenuItemConfig instance;  
        private Font productItemFont=new Font("Arial",10F);
        private Font categoryItemFont=new Font("Arial",10F);
        private PosMenuItemConfig()
        {

        }

        static public PosMenuItemConfig GetInstance()
        { 
            if (instance == null)
            {
                instance = new PosMenuItemConfig();
                instance.Load();
            }
            return instance;
        }


        void Load()
        {


            // The sizes are cast to float for the Font constructor. If the second line throws, the
            // product font keeps its new value while the category font stays at Arial 10.
            try
            {

                productItemFont =new Font (AppConfiguration.ProductItemFontName,(float)AppConfiguration.ProductItemFontSize);
                categoryItemFont = new Font(AppConfiguration.CategoryItemFontName,(float)AppConfiguration.CategoryItemFontSize);

            }
            catch
            {

            }
        }





        public void Save()
        {

        } 

        public Font ProductItemFont
        {
            get { return productItemFont; }
            set { productItemFont = value; }
        }

        public Font CategoryItemFont
        {
            get { return categoryItemFont; }
            set { categoryItemFont = value; }
        }

    }
}
