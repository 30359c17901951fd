/*
 * Drives one spawned truck along the road in +z, using the lane and speed rules of the car script.
 * Start reads the body size and lane from x, sets the lane speed and, 9 times in 100, picks a
 * target window [a,b] and direction c. Update moves it forward. Within oha units ahead of Surucu,
 * SeritDegisimi probes the side through saga or sola, drifts sideways, adjusts hiz once and shows
 * a signal until x reaches the window. The truck is removed more than 30 units behind Surucu, and
 * its side probes add two rays at a quarter of its length.
 */
using UnityEngine;

[System.Serializable]
public class KamyonScriptBolum6 : MonoBehaviour 
{
		public GameObject solsinyal;
		/// <summary>
		/// z distance ahead of Surucu below which the lane change may begin, drawn once from
		/// 40..99.
		/// </summary>
		int oha;
		public GameObject sagsinyal;
		GameObject surucu;
		double konum;
		double hiz;
	/// <summary>
	/// Counts down the first six frames; a trigger hit during them destroys the truck.
	/// </summary>
	bool iptal=true;
	int sayi;
	/// <summary>
	/// Becomes true once the truck has been 79 or more units ahead of Surucu, and stays true,
	/// making later trigger entries destroy it.
	/// </summary>
	bool denkleme=false;
	bool yonDegistirme=false;
	/// <summary>
	/// Lane window [a,b] on x that ends the change.
	/// </summary>
	int a;
	int b;
	/// <summary>
	/// Codes 1 to 4 steer right and 5 to 8 steer left; hizAyarla picks the new speed from them.
	/// </summary>
	int c;
	bool abc=true;
	/// <summary>
	/// Only after a clear probe sets this does the truck drift sideways.
	/// </summary>
	bool gec=false;
	bool bikere=true;
	BoxCollider box;
	double j;
	double k;
	/// <summary>
	/// The first clear probe turns this off, so the check passes once and is not repeated.
	/// </summary>
	bool sagDenk=true;
	
	public virtual void  Start ()
	{
		box=(BoxCollider) transform.collider; //box degiskenine nesnenin box componentini atadik.
		// World length along z and width along x, used to place the probe start points at the
		// body's edges.
		j=box.size.z * transform.localScale.z;
		k=box.size.x * transform.localScale.x;
		konum=transform.position.x;
			
		int rasgeleYon=Random.Range(0,100);
			// Random.Range(0,100) returns 0..99, so 91..99 trigger a lane change.
			if(rasgeleYon>90){
				yonDegistirme=true;
				oha=Random.Range(40,100);
			if(konum>91 && konum<93){
						c=1;
						a=96;
						b=97;
						
						}
				
			else if(konum>95 && konum<97){
										// True for 1 or 2 out of 0..2, two times in three,
										// choosing the left lane (c 8) over the right (c 2).
										if(Random.Range(0,3) > 0.9f)
									{
								    c=8;
								    
								    a=91;
								    b=92;
									}
								else
									{
								    a=100;
								    b=101;
								    c=2;
								    
									}
									
									}
									
			else if(konum>99 && konum<101){
												if(Random.Range(0,3) > 0.9f)
												{
											    a = 95;
										    	b = 96;
										    	c = 7;
												}
											else
												{
												a = 104;
												b = 105;
									    		c = 3;
												}
									    	
									    	}
									    	
			else if(konum>103 && konum<104){
							if(Random.Range(0,3) > 0.9f)
							{
							a = 99;
							b = 100;
						    c = 6;
							}
						else
							{
						    a = 107;
						    b = 108;
							c = 4;	
							}
					}
			else
				{
						// Reached by the outer spawn lane at 107.76 and any other unlisted x; it
						// steers left to 103..104.
						a = 103;
						b = 104;
						c = 5;
					
					}
					
		}
		
		surucu=GameObject.Find("Surucu"); //duran aracın degiskeni
		
		
		// Lane speeds 0.6, 0.5, 0.4, 0.3, 0.2 from left to right; hizAyarla compares hiz against
		// these same float values.
		if(konum>91 && konum<94)//91 94
			hiz=0.6f;
		else if(konum>95 && konum<97)//95 97
			hiz=0.5f;
		else if(konum>99 && konum<101)//99 101
			hiz=0.4f;
		else if(konum>103 && konum<104)//103 104
			hiz=0.3f;
		else
			hiz=0.2f;
	
	}


public virtual void  Update ()
	{
		if(iptal==true){
		sayi=sayi+1;
		
		if (sayi==6)
		iptal=false;
		}
		
				if(iptal==false && denkleme==false){
					if(transform.position.z-surucu.transform.position.z>=79 && denkleme==false)
					{
						denkleme=true;
					}
			
					}
	
	// hiz 0.4 gives 40 units a second, since Time.deltaTime makes the step frame-rate independent.
	transform.Translate(Vector3.forward * (float) hiz*100*Time.deltaTime); //explicit cast double-tion floata(hız degisken)
	   konum=transform.position.x;
		
	  SeritDegisimi();
	  
	    // Uses 30 units behind Surucu as the limit, or more than 120 ahead.
	    if(surucu.transform.position.z-transform.position.z>30 || transform.position.z-surucu.transform.position.z>120) //arkadakini yok etmek icin. obje oldugu icin ?gerek yok.
	     Destroy(gameObject);
	}	


   public virtual void OnTriggerEnter () //nesne bir objeye trigger ile carpisinca.
	{
	   	
	   	if(iptal || denkleme)
	   		Destroy(gameObject);
	}


		public virtual void OnTriggerStay ()
		{
		    // Any trigger contact lasting past one frame destroys the truck unconditionally.
		    Destroy(gameObject); //Trigger gibi calismak icin faydali. Trigger ile carpisan objeleri burada yok ettim. 
		}

	

public virtual void  SeritDegisimi ()
	{
	   if(yonDegistirme==true){
		   // A negative difference, truck behind Surucu, also passes.
		   if(transform.position.z-surucu.transform.position.z<oha)
		   {
	if(c==1)//96,97
		   	saga();
		   else if(c==2 || c==3 || c==4)//100,101 104,105 107,108
		   	saga();
		   else if(c==5 || c==6 || c==7)
		   	sola();
		   else
		   	sola();
		   				// Tested every frame; once x is inside the window the change stops and
		   				// both signals switch off.
		   				if(konum>=a && konum<=b){
		   					yonDegistirme=false;
		   					solsinyal.renderer.enabled=false;
		   					sagsinyal.renderer.enabled=false;
		   					
		   				}
		   				else if(c>4){
		   					if(gec==true){
		   						// Moves 2 units a second to the left until the window test
		   						// succeeds.
		   						transform.Translate(Vector3.left * 0.02f*Time.deltaTime*100);
		       			hizAyarla();
		       			  solsinyal.renderer.enabled=true;
		   					}
		   				}else{
		   					if(gec==true){
		   						transform.Translate(Vector3.right * 0.02f*Time.deltaTime*100);
		       		    	hizAyarla();
		   							sagsinyal.renderer.enabled=true;
		   					}
			   			}
			}

	}
}
	

/// <summary>
/// Sets hiz once to the adjacent lane's speed: at 0.3, c 4 (right) gives 0.2 and c 6 (left) gives
/// 0.4. Equality works only because hiz holds exactly the widened float literal.
/// </summary>
public virtual void  hizAyarla ()
	{		//adli saga sola gectigi zaman yavasılama 
	
	if(bikere==true){
		if(hiz==0.6f)
		hiz=0.5f;
		else if(hiz==0.5f)
			{
				if(c==2){hiz=0.4f;}
				if(c==8){hiz=0.6f;}
			}
			else if(hiz==0.4f){
				if(c==3){hiz=0.3f;}
				if(c==7){hiz=0.5f;}
			}
			else if(hiz==0.3f){
				if(c==4){hiz=0.2f;}
				if(c==6){hiz=0.4f;}
			}
			else if(hiz==0.2f)
				hiz=0.3f;
				
			bikere=false;
	}
	}


public virtual void  saga ()
	{
		if(sagDenk){
		
		double x;
		double y;
		double z;
	// linecast ile nesnenin sol kısmını, sag kısmını, sagın 40 metre ilerisini, sol 40 metre ilerisini kontrol ettim.
	
	  x=transform.position.x;
		y=transform.position.y;
		z=transform.position.z;
		
		
			// All nine segments must be free: two rays 20 to the right at a quarter-length before
			// and behind centre, two diagonal corner rays 20 out and 5 along, two centre rays 40
			// to the right, 40 ahead, 40 behind, and one 40 out from the right side's middle.
			if(	!Physics.Linecast(new Vector3((float)x+((float)k/2), (float)y, (float)z+((float)j/4)),  new Vector3((float)x+((float)k/2)+20, (float)y, (float)z+((float)j/4))) &&
				!Physics.Linecast(new Vector3((float)x+((float)k/2), (float)y, (float)z-((float)j/4)),  new Vector3((float)x+((float)k/2)+20, (float)y, (float)z-((float)j/4))) &&
				!Physics.Linecast(new Vector3((float)x+((float)k/2), (float)y, (float)z-((float)j/2)),  new Vector3((float)x+((float)k/2)+20, (float)y, (float)z-((float)j/2)-5))	 &&
				!Physics.Linecast(new Vector3((float)x+((float)k/2), (float)y, (float)z+((float)j/2)),  new Vector3((float)x+((float)k/2)+20, (float)y, (float)z+((float)j/2)+5))		 &&
				!Physics.Linecast(new Vector3((float)x, (float)y, (float)z+((float)j/2)),  new Vector3((float)x+40, (float)y, (float)z))		 &&
				!Physics.Linecast(new Vector3((float)x, (float)y, (float)z-((float)j/2)),  new Vector3((float)x+40, (float)y, (float)z))		 &&
				!Physics.Linecast(new Vector3((float)x, (float)y, (float)z+((float)j/2)),  new Vector3((float)x, (float)y, (float)z+((float)j/2)+40))		 &&
				!Physics.Linecast(new Vector3((float)x, (float)y, (float)z-((float)j/2)),  new Vector3((float)x, (float)y, (float)z-((float)j/2)-40))		 &&
				!Physics.Linecast(new Vector3((float)x+((float)k/2), (float)y, (float)z),  new Vector3((float)x+((float)k/2)+40, (float)y, (float)z)))
		{
			gec=true;
			sagDenk=false;
		}	

		}
	}
	
		
public virtual void  sola ()
	{
		if(sagDenk){
		
		double x;
		double y;
		double z;
	// linecast ile nesnenin sol kısmını, sag kısmını, sagın 40 metre ilerisini, sol 40 metre ilerisini kontrol ettim.
	
	  x=transform.position.x;
		y=transform.position.y;
		z=transform.position.z;
		
		
			// Left-hand mirror of the nine probes in saga, with the centre-to-side rays starting
			// at the left edge.
			if(	 !Physics.Linecast(new Vector3((float)x-((float)k/2), (float)y, (float)z+((float)j/4)),  new Vector3((float)x-((float)k/2)-20, (float)y, (float)z+((float)j/4))) &&
				!Physics.Linecast(new Vector3((float)x-((float)k/2), (float)y, (float)z-((float)j/4)),  new Vector3((float)x-((float)k/2)-20, (float)y, (float)z-((float)j/4))) &&
				!Physics.Linecast(new Vector3((float)x-((float)k/2), (float)y, (float)z-((float)j/2)),  new Vector3((float)x-((float)k/2)-20, (float)y, (float)z-((float)j/2)-5))		 &&
				!Physics.Linecast(new Vector3((float)x-((float)k/2), (float)y, (float)z+((float)j/2)),  new Vector3((float)x-((float)k/2)-20, (float)y, (float)z+((float)j/2)+5))		 &&
				!Physics.Linecast(new Vector3((float)x-((float)k/2), (float)y, (float)z+((float)j/2)),  new Vector3((float)x-((float)k/2)-40, (float)y, (float)z))		 &&
				!Physics.Linecast(new Vector3((float)x-((float)k/2), (float)y, (float)z-((float)j/2)),  new Vector3((float)x-((float)k/2)-40, (float)y, (float)z))		 &&
				!Physics.Linecast(new Vector3((float)x, (float)y, (float)z-((float)j/2)),  new Vector3((float)x, (float)y, (float)z-((float)j/2)-40))		 &&
				!Physics.Linecast(new Vector3((float)x, (float)y, (float)z+((float)j/2)),  new Vector3((float)x, (float)y, (float)z+((float)j/2)+40))		 &&
				!Physics.Linecast(new Vector3((float)x-((float)k/2), (float)y, (float)z),  new Vector3((float)x-((float)k/2)-40, (float)y, (float)z)))
		{
				gec=true;	sagDenk=false;
		}
	
		}
	}
}
