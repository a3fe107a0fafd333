/*
 * Runs the coin store panel. Each buy button gives this GameObject to the object tagged ads_obj
 * and then asks it to buy one of four coin packs. assign_values fills the pack labels from
 * inspector arrays and then asks the ads object for coin values. The ads object is looked up by
 * tag in Start and again before each request if still missing, and a request is skipped while no
 * such object exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class nec_selection : MonoBehaviour {
    
    public GameObject adv_panel ;
    public GameObject main_menu_panel;
    public int[] coins_count;
    public string[] buy_prices;
    public Text[] pack_coins_text_fields;
    public Text[] pack_price_text_fields;

    public static int pack_one_coins;
    GameObject prev_panel;
    GameObject ads_obj;

    void Start () {
        // This is the Start lookup; the buy and remove methods repeat it when this one found
        // nothing.
        ads_obj  = GameObject.FindGameObjectWithTag("ads_obj");

    }

    void Awake () {



    }

    public void ok_pressed(){

        if(main_menu_panel != null && main_menu_panel.activeInHierarchy && adv_panel != null){

        }

        // Hides only this store panel; nothing else is closed.
        gameObject.SetActive(false);


    }

    void show_val () {

        show_values[] all = FindObjectsOfType (typeof(show_values)) as show_values[]; 
        
        foreach(show_values one in all){
            one.show();
        }


    }

   
    public void set_prev_panel(GameObject setter_obj){

        prev_panel = setter_obj;

    }

    public void buy_coins_pack_one(){
            Debug.Log("pack one");
         if(ads_obj == null){
        ads_obj =  GameObject.FindGameObjectWithTag ("ads_obj");
        }
        if(ads_obj != null) {
        
        // Sent before the buy message so the ads object already has the callback target when the
        // purchase begins. SendMessage with default options logs an error if no receiver exists.
        ads_obj.SendMessage("get_callback_gameobject",  this.gameObject) ;
        ads_obj.SendMessage("buy_cash_pack_1");
        
        }
    }
    
  
    
     public void buy_coins_pack_two(){
     
         
         Debug.Log("pack two");
         
     if(ads_obj == null){
        ads_obj =  GameObject.FindGameObjectWithTag ("ads_obj");
        }
        if(ads_obj != null) {
        
        ads_obj.SendMessage("get_callback_gameobject",  this.gameObject) ;
        // Same order as pack one: callback target first, then the pack-two purchase.
        ads_obj.SendMessage("buy_cash_pack_2");
        
        }
     
     }
     
        public void buy_coins_pack_three(){
            
                    Debug.Log("pack three");
        if(ads_obj == null){
        ads_obj =  GameObject.FindGameObjectWithTag ("ads_obj");
        }
        if(ads_obj != null) {
        
        ads_obj.SendMessage("get_callback_gameobject",  this.gameObject) ;
        ads_obj.SendMessage("buy_cash_pack_3");
        
        }
     
     }
     
    public void buy_coins_pack_fourth(){
        
                 Debug.Log("pack fourth");
        if(ads_obj == null){
        ads_obj =  GameObject.FindGameObjectWithTag ("ads_obj");
        }
        if(ads_obj != null) {
        
        ads_obj.SendMessage("get_callback_gameobject",  this.gameObject) ;
        ads_obj.SendMessage("buy_cash_pack_4");
        
        }
     
     }
     
     public void assign_values(){
     
        // coins_count and buy_prices are indexed by the text-field counts, so each array needs at
        // least as many entries as its field array.
        for(int ii = 0 ; ii < pack_coins_text_fields.Length ; ii ++){
        pack_coins_text_fields[ii].text = coins_count[ii].ToString();

        
        
       }
       
       for(int ii = 0 ; ii < pack_price_text_fields.Length ; ii ++){
       pack_price_text_fields[ii].text = buy_prices[ii];
        
        
       }
     
       
         if(ads_obj == null){
        ads_obj =  GameObject.FindGameObjectWithTag ("ads_obj");
        }
        if(ads_obj != null) {
        
        // Asks the ads object for coin values after the inspector values are displayed.
        ads_obj.SendMessage("get_values_of_coins");
        
        }
     }
     
     public void remove_ads() {
         if(ads_obj == null){
        ads_obj =  GameObject.FindGameObjectWithTag ("ads_obj");
        }
        if(ads_obj != null) {
        
        // Goes through the same lazy tag lookup as the buy methods.
        ads_obj.SendMessage("buy_remove_ads");
        
        }
    }
    
    
}
